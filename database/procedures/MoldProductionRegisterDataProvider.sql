DELIMITER //

DROP PROCEDURE IF EXISTS MoldRegisterFetchCastingNameAllDistinct //
CREATE PROCEDURE MoldRegisterFetchCastingNameAllDistinct(IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT DISTINCT cm.CastingId, cm.CastingName
    FROM MoldingEntryMaster m JOIN MoldingEntryTrans mt ON mt.MoldingEntryId = m.MoldingEntryId JOIN CastingMaster cm ON cm.CastingId = mt.CastingId
    WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND (IFNULL(PlantId, '') IN ('', '0') OR FIND_IN_SET(m.PlantId, PlantId))
    ORDER BY cm.CastingName;
END //

DROP PROCEDURE IF EXISTS MoldRegisterFetchCastingCodeAllDistinct //
CREATE PROCEDURE MoldRegisterFetchCastingCodeAllDistinct(IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT DISTINCT cm.CastingId, cm.CastingCode
    FROM MoldingEntryMaster m JOIN MoldingEntryTrans mt ON mt.MoldingEntryId = m.MoldingEntryId JOIN CastingMaster cm ON cm.CastingId = mt.CastingId
    WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND (IFNULL(PlantId, '') IN ('', '0') OR FIND_IN_SET(m.PlantId, PlantId))
    ORDER BY cm.CastingCode;
END //

-- Table 0: the patterns (method numbers) molded; table 1: the castings molded with each.
DROP PROCEDURE IF EXISTS MoldRegisterFetchMethodNo //
CREATE PROCEDURE MoldRegisterFetchMethodNo(IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT DISTINCT pm.PatternId, pm.PatternCode AS MethodNo
    FROM MoldingEntryMaster m JOIN MoldingEntryTrans mt ON mt.MoldingEntryId = m.MoldingEntryId JOIN PatternMaster pm ON pm.PatternId = mt.PatternId
    WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND (IFNULL(PlantId, '') IN ('', '0') OR FIND_IN_SET(m.PlantId, PlantId))
    ORDER BY pm.PatternCode;
    SELECT DISTINCT mt.PatternId, cm.CastingId, cm.CastingName
    FROM MoldingEntryMaster m JOIN MoldingEntryTrans mt ON mt.MoldingEntryId = m.MoldingEntryId JOIN CastingMaster cm ON cm.CastingId = mt.CastingId
    WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND (IFNULL(PlantId, '') IN ('', '0') OR FIND_IN_SET(m.PlantId, PlantId))
    ORDER BY cm.CastingName;
END //

DROP PROCEDURE IF EXISTS HeatCodeByMoldingCastingHeatCode //
CREATE PROCEDURE HeatCodeByMoldingCastingHeatCode(IN EntityId INT, IN HeatCode VARCHAR(100))
BEGIN
    SELECT mt.HeatCode, m.MoldingEntryId, m.EntryNo, DATE_FORMAT(m.MoldingDate, '%d-%m-%Y') AS MoldingDate, pm.PatternCode, cm.CastingName, mt.Qty
    FROM MoldingEntryTrans mt
    JOIN MoldingEntryMaster m ON m.MoldingEntryId = mt.MoldingEntryId AND m.IsDeleted = 0
    LEFT JOIN PatternMaster pm ON pm.PatternId = mt.PatternId
    LEFT JOIN CastingMaster cm ON cm.CastingId = mt.CastingId
    WHERE m.EntityId = EntityId AND IFNULL(mt.HeatCode, '') <> '' AND (IFNULL(HeatCode, '') = '' OR mt.HeatCode LIKE CONCAT(HeatCode, '%'))
    ORDER BY mt.HeatCode;
END //

-- 1 when fewer molds of the entry's patterns are left in stock than the entry made good, i.e. its molds went on to pouring.
DROP PROCEDURE IF EXISTS LostFoamMoldLastProcess //
CREATE PROCEDURE LostFoamMoldLastProcess(IN MoldingEntryId CHAR(36))
BEGIN
    SELECT IF(EXISTS (SELECT 1 FROM MoldingEntryMaster m JOIN MoldingEntryTrans mt ON mt.MoldingEntryId = m.MoldingEntryId
                      WHERE m.MoldingEntryId = MoldingEntryId AND m.IsDeleted = 0
                        AND IFNULL((SELECT SUM(ms.Qty) FROM MoldStock ms WHERE ms.PatternId = mt.PatternId AND ms.EntityId = m.EntityId
                                    AND ms.PlantId <=> m.PlantId), 0) < m.OkQty), 1, 0) AS IsLastProcess;
END //

-- Table 0: the entry with its shift, molder and mold box; table 1: its pattern rows and heat codes.
DROP PROCEDURE IF EXISTS MoldRegisterFetchInspectionEntryReport //
CREATE PROCEDURE MoldRegisterFetchInspectionEntryReport(IN MoldingEntryId CHAR(36))
BEGIN
    SELECT m.EntryNo, DATE_FORMAT(m.MoldingDate, '%d-%m-%Y') AS MoldingDate, s.ShiftName, e.EmployeeName AS MolderName, mb.MoldBoxName,
        st.SandTypeName, m.MoldQty, m.OkQty, m.RejectedQty, r.ReasonName, m.BunchWeight, m.SandWeight, m.Remarks
    FROM MoldingEntryMaster m
    LEFT JOIN ShiftMaster s ON s.ShiftId = m.ShiftId
    LEFT JOIN EmployeeMaster e ON e.EmployeeId = m.MolderId
    LEFT JOIN MoldBoxMaster mb ON mb.MoldBoxId = m.MoldBoxId
    LEFT JOIN SandTypeMaster st ON st.SandTypeId = m.SandTypeId
    LEFT JOIN ReasonMaster r ON r.ReasonId = m.ReasonId
    WHERE m.MoldingEntryId = MoldingEntryId;
    CALL FetchMoldingEntryTrans(MoldingEntryId);
END //

-- 1 when the entry can still be edited: none of its molds have gone on from mold stock.
DROP PROCEDURE IF EXISTS EditTimeCheckMoldingCastingHeatCodeEntry //
CREATE PROCEDURE EditTimeCheckMoldingCastingHeatCodeEntry(IN MoldingEntryId CHAR(36), IN ProcessEntryStartFromMolding TINYINT(1))
BEGIN
    SELECT IF(EXISTS (SELECT 1 FROM MoldingEntryMaster m WHERE m.MoldingEntryId = MoldingEntryId AND m.IsDeleted = 0)
              AND NOT EXISTS (SELECT 1 FROM MoldingEntryMaster m JOIN MoldingEntryTrans mt ON mt.MoldingEntryId = m.MoldingEntryId
                              WHERE m.MoldingEntryId = MoldingEntryId
                                AND IFNULL((SELECT SUM(ms.Qty) FROM MoldStock ms WHERE ms.PatternId = mt.PatternId AND ms.EntityId = m.EntityId
                                            AND ms.PlantId <=> m.PlantId AND ms.ProcessEntryStartFromMolding = IFNULL(ProcessEntryStartFromMolding, 0)), 0) < m.OkQty),
              1, 0) AS CanEdit;
END //

-- What deleting the entry removes: its pattern rows with the casting (and order when PrintOrderNo).
DROP PROCEDURE IF EXISTS FetchMoldProductionEntryDeleteList //
CREATE PROCEDURE FetchMoldProductionEntryDeleteList(IN MoldingEntryId CHAR(36), IN PrintOrderNo TINYINT(1))
BEGIN
    SELECT m.EntryNo, DATE_FORMAT(m.MoldingDate, '%d-%m-%Y') AS MoldingDate, pm.PatternCode, cm.CastingName, mt.HeatCode, mt.Qty, m.OkQty,
        IF(PrintOrderNo, (SELECT MIN(o.OaSRNo) FROM OrderMaster o JOIN OrderTrans ot ON ot.OrderID = o.OrderID
                          WHERE ot.CastingId = mt.CastingId AND o.IsDeleted = 0 AND o.IsShortClose = 0), NULL) AS OrderNo
    FROM MoldingEntryMaster m
    JOIN MoldingEntryTrans mt ON mt.MoldingEntryId = m.MoldingEntryId
    LEFT JOIN PatternMaster pm ON pm.PatternId = mt.PatternId
    LEFT JOIN CastingMaster cm ON cm.CastingId = mt.CastingId
    WHERE m.MoldingEntryId = MoldingEntryId AND m.IsDeleted = 0
    ORDER BY mt.SrNo;
END //

-- Flags the entry deleted and takes its good molds back out of mold stock; 1 when deleted.
DROP PROCEDURE IF EXISTS DeleteMoldingEntryDetails //
CREATE PROCEDURE DeleteMoldingEntryDetails(IN MoldingEntryId CHAR(36), IN UserId INT, IN IsInwardBatchWise TINYINT(1), IN IsConsumptionMethod TINYINT(1),
    IN ProcessEntryStartFromMolding TINYINT(1))
BEGIN
    IF EXISTS (SELECT 1 FROM MoldingEntryMaster m WHERE m.MoldingEntryId = MoldingEntryId AND m.IsDeleted = 0) THEN
        CALL MoveMoldStock(MoldingEntryId, -1);
        UPDATE MoldingEntryMaster m SET m.IsDeleted = 1, m.ModifiedBy = UserId, m.ModifiedOn = NOW() WHERE m.MoldingEntryId = MoldingEntryId;
        INSERT INTO MoldingEntryEditLog (MoldingEntryId, Action, MoldQty, OkQty, EditedBy)
        SELECT m.MoldingEntryId, 'Delete', m.MoldQty, m.OkQty, UserId FROM MoldingEntryMaster m WHERE m.MoldingEntryId = MoldingEntryId;
        SELECT 1 AS Result;
    ELSE
        SELECT 0 AS Result;
    END IF;
END //

DROP PROCEDURE IF EXISTS FetchMoldingHelperDetails //
CREATE PROCEDURE FetchMoldingHelperDetails(IN MoldingEntryId CHAR(36))
BEGIN
    SELECT h.EmployeeId AS OperatorID, e.EmployeeName AS OperatorName
    FROM MoldingEntryHelper h LEFT JOIN EmployeeMaster e ON e.EmployeeId = h.EmployeeId
    WHERE h.MoldingEntryId = MoldingEntryId ORDER BY e.EmployeeName;
END //

DROP PROCEDURE IF EXISTS FetchEditLogMoldingEntry //
CREATE PROCEDURE FetchEditLogMoldingEntry(IN MoldingEntryId CHAR(36))
BEGIN
    SELECT l.LogId, l.Action, l.MoldQty, l.OkQty, l.EditedBy, DATE_FORMAT(l.EditedOn, '%d-%m-%Y %H:%i') AS EditedOn
    FROM MoldingEntryEditLog l WHERE l.MoldingEntryId = MoldingEntryId ORDER BY l.LogId;
END //

DROP PROCEDURE IF EXISTS FetchMoldingEntryDetailsForRegister //
CREATE PROCEDURE FetchMoldingEntryDetailsForRegister(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN CastingId CHAR(36),
    IN PatternId CHAR(36), IN ShiftId INT, IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT m.MoldingEntryId, m.EntryNo, DATE_FORMAT(m.MoldingDate, '%d-%m-%Y') AS MoldingDate, s.ShiftName, e.EmployeeName AS MolderName,
        pm.PatternCode, cm.CastingName, mt.HeatCode, mt.Qty AS Cavity, m.MoldQty, m.OkQty, m.RejectedQty, st.SandTypeName, m.Remarks
    FROM MoldingEntryMaster m
    JOIN MoldingEntryTrans mt ON mt.MoldingEntryId = m.MoldingEntryId
    LEFT JOIN PatternMaster pm ON pm.PatternId = mt.PatternId
    LEFT JOIN CastingMaster cm ON cm.CastingId = mt.CastingId
    LEFT JOIN ShiftMaster s ON s.ShiftId = m.ShiftId
    LEFT JOIN EmployeeMaster e ON e.EmployeeId = m.MolderId
    LEFT JOIN SandTypeMaster st ON st.SandTypeId = m.SandTypeId
    WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND (IFNULL(PlantId, '') IN ('', '0') OR FIND_IN_SET(m.PlantId, PlantId))
      AND (FromDate IS NULL OR m.MoldingDate >= DATE(FromDate)) AND (ToDate IS NULL OR m.MoldingDate <= DATE(ToDate))
      AND (CastingId IS NULL OR mt.CastingId = CastingId) AND (PatternId IS NULL OR mt.PatternId = PatternId)
      AND (IFNULL(ShiftId, 0) = 0 OR m.ShiftId = ShiftId)
    ORDER BY m.MoldingDate DESC, m.EntryNo DESC, mt.SrNo
    LIMIT ofs, lim;
END //

-- Molds made over the filters.
DROP PROCEDURE IF EXISTS FetchMoldQty //
CREATE PROCEDURE FetchMoldQty(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN CastingId CHAR(36),
    IN PatternId CHAR(36), IN ShiftId INT, IN PageNumber INT, IN PageSize INT)
BEGIN
    SELECT IFNULL(SUM(m.MoldQty), 0) AS MoldQty
    FROM MoldingEntryMaster m
    WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND (IFNULL(PlantId, '') IN ('', '0') OR FIND_IN_SET(m.PlantId, PlantId))
      AND (FromDate IS NULL OR m.MoldingDate >= DATE(FromDate)) AND (ToDate IS NULL OR m.MoldingDate <= DATE(ToDate))
      AND (IFNULL(ShiftId, 0) = 0 OR m.ShiftId = ShiftId)
      AND (CastingId IS NULL OR EXISTS (SELECT 1 FROM MoldingEntryTrans mt WHERE mt.MoldingEntryId = m.MoldingEntryId AND mt.CastingId = CastingId))
      AND (PatternId IS NULL OR EXISTS (SELECT 1 FROM MoldingEntryTrans mt WHERE mt.MoldingEntryId = m.MoldingEntryId AND mt.PatternId = PatternId));
END //

DROP PROCEDURE IF EXISTS FetchPlanMasterIdByMolding //
CREATE PROCEDURE FetchPlanMasterIdByMolding(IN MoldingEntryId CHAR(36))
BEGIN
    SELECT m.PlanMasterId FROM MoldingEntryMaster m WHERE m.MoldingEntryId = MoldingEntryId;
END //

DROP PROCEDURE IF EXISTS FetchRejectionReasonForMolding //
CREATE PROCEDURE FetchRejectionReasonForMolding(IN EntityId INT)
BEGIN
    SELECT r.ReasonId, r.ReasonName FROM ReasonMaster r
    WHERE r.EntityId = EntityId AND r.IsDeleted = 0 AND r.ReasonType = 'Molding' ORDER BY r.ReasonName;
END //

DROP PROCEDURE IF EXISTS GetShiftForMold //
CREATE PROCEDURE GetShiftForMold(IN EntityId INT)
BEGIN
    SELECT s.ShiftId, s.ShiftName FROM ShiftMaster s WHERE s.EntityId = EntityId AND s.IsDeleted = 0 ORDER BY s.ShiftId;
END //

DELIMITER ;
