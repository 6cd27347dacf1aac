DELIMITER //

DROP PROCEDURE IF EXISTS CoreProductionGetEntryDetails //
CREATE PROCEDURE CoreProductionGetEntryDetails(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN CoreId CHAR(36),
    IN CoreMakerId INT, IN ShiftId INT, IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT m.CoreProductionMasterId, m.EntryNo, DATE_FORMAT(m.CoreDate, '%d-%m-%Y') AS CoreDate, s.ShiftName, e.EmployeeName AS CoreMaker,
        st.SandTypeName, m.NoOfShots, m.SandWeight, m.NewSandWeight, m.SandWastage,
        SUM(t.QtyCore) AS QtyCore, SUM(t.QtyOk) AS QtyOk, SUM(t.RejectedQuantity) AS RejectedQuantity, m.Remarks
    FROM CoreProductionMaster m
    LEFT JOIN CoreProductionTrans t ON t.CoreProductionMasterId = m.CoreProductionMasterId
    LEFT JOIN ShiftMaster s ON s.ShiftId = m.ShiftId
    LEFT JOIN EmployeeMaster e ON e.EmployeeId = m.CoreMakerId
    LEFT JOIN SandTypeMaster st ON st.SandTypeId = m.SandTypeId
    WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND (IFNULL(PlantId, '') IN ('', '0') OR FIND_IN_SET(m.PlantId, PlantId))
      AND (FromDate IS NULL OR m.CoreDate >= DATE(FromDate)) AND (ToDate IS NULL OR m.CoreDate <= DATE(ToDate))
      AND (CoreId IS NULL OR CoreId = '00000000-0000-0000-0000-000000000000'
           OR EXISTS (SELECT 1 FROM CoreProductionTrans x WHERE x.CoreProductionMasterId = m.CoreProductionMasterId AND x.CoreMasterId = CoreId))
      AND (IFNULL(CoreMakerId, 0) = 0 OR m.CoreMakerId = CoreMakerId) AND (IFNULL(ShiftId, 0) = 0 OR m.ShiftId = ShiftId)
    GROUP BY m.CoreProductionMasterId, m.EntryNo, m.CoreDate, s.ShiftName, e.EmployeeName, st.SandTypeName, m.NoOfShots, m.SandWeight, m.NewSandWeight,
        m.SandWastage, m.Remarks
    ORDER BY m.CoreDate DESC, m.EntryNo DESC
    LIMIT ofs, lim;
END //

DROP PROCEDURE IF EXISTS CoreProductionTotalRecords //
CREATE PROCEDURE CoreProductionTotalRecords(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN CoreId CHAR(36),
    IN CoreMakerId INT, IN ShiftId INT)
BEGIN
    SELECT COUNT(*) AS TotalRecords
    FROM CoreProductionMaster m
    WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND (IFNULL(PlantId, '') IN ('', '0') OR FIND_IN_SET(m.PlantId, PlantId))
      AND (FromDate IS NULL OR m.CoreDate >= DATE(FromDate)) AND (ToDate IS NULL OR m.CoreDate <= DATE(ToDate))
      AND (CoreId IS NULL OR CoreId = '00000000-0000-0000-0000-000000000000'
           OR EXISTS (SELECT 1 FROM CoreProductionTrans x WHERE x.CoreProductionMasterId = m.CoreProductionMasterId AND x.CoreMasterId = CoreId))
      AND (IFNULL(CoreMakerId, 0) = 0 OR m.CoreMakerId = CoreMakerId) AND (IFNULL(ShiftId, 0) = 0 OR m.ShiftId = ShiftId);
END //

-- One row per core box line over the filters.
DROP PROCEDURE IF EXISTS CoreProductionGetReport //
CREATE PROCEDURE CoreProductionGetReport(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN CoreId CHAR(36),
    IN CoreMakerId INT, IN ShiftId INT)
BEGIN
    SELECT m.EntryNo, DATE_FORMAT(m.CoreDate, '%d-%m-%Y') AS CoreDate, s.ShiftName, e.EmployeeName AS CoreMaker, c.CoreName, cb.CoreBoxName, t.Cavity,
        t.QtyCore, t.WeightOfCore, t.QtyOk, t.WeightOk, t.RejectedQuantity, t.RejectionWeight, r.ReasonName
    FROM CoreProductionMaster m
    JOIN CoreProductionTrans t ON t.CoreProductionMasterId = m.CoreProductionMasterId
    LEFT JOIN CoreMaster c ON c.CoreId = t.CoreMasterId
    LEFT JOIN CoreBoxMaster cb ON cb.CoreBoxId = t.CoreBoxId
    LEFT JOIN ShiftMaster s ON s.ShiftId = m.ShiftId
    LEFT JOIN EmployeeMaster e ON e.EmployeeId = m.CoreMakerId
    LEFT JOIN ReasonMaster r ON r.ReasonId = t.ReasonId
    WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND (IFNULL(PlantId, '') IN ('', '0') OR FIND_IN_SET(m.PlantId, PlantId))
      AND (FromDate IS NULL OR m.CoreDate >= DATE(FromDate)) AND (ToDate IS NULL OR m.CoreDate <= DATE(ToDate))
      AND (CoreId IS NULL OR CoreId = '00000000-0000-0000-0000-000000000000' OR t.CoreMasterId = CoreId)
      AND (IFNULL(CoreMakerId, 0) = 0 OR m.CoreMakerId = CoreMakerId) AND (IFNULL(ShiftId, 0) = 0 OR m.ShiftId = ShiftId)
    ORDER BY m.CoreDate, m.EntryNo, cb.CoreBoxName;
END //

DROP PROCEDURE IF EXISTS CoreProductionGetPatternDieCode //
CREATE PROCEDURE CoreProductionGetPatternDieCode(IN EntityId INT, IN CastingId CHAR(36))
BEGIN
    SELECT pm.PatternId, pm.PatternCode, pm.DieCode FROM PatternMaster pm
    WHERE pm.EntityId = EntityId AND pm.IsActive = 1
      AND (CastingId IS NULL OR CastingId = '00000000-0000-0000-0000-000000000000' OR pm.CastingId = CastingId)
    ORDER BY pm.PatternCode;
END //

DROP PROCEDURE IF EXISTS CoreProductionGetReason //
CREATE PROCEDURE CoreProductionGetReason(IN EntityId INT)
BEGIN
    SELECT r.ReasonId, r.ReasonName FROM ReasonMaster r WHERE r.EntityId = EntityId AND r.IsDeleted = 0 AND r.ReasonType = 'Core' ORDER BY r.ReasonName;
END //

DROP PROCEDURE IF EXISTS FetchReasonByDepartment //
CREATE PROCEDURE FetchReasonByDepartment(IN EntityId INT, IN DepartmentCode VARCHAR(50))
BEGIN
    SELECT r.ReasonId, r.ReasonName, r.ShortCode FROM ReasonMaster r
    WHERE r.EntityId = EntityId AND r.IsDeleted = 0 AND r.ReasonType = DepartmentCode ORDER BY r.ReasonName;
END //

-- Employees of the entity who can help at core making.
DROP PROCEDURE IF EXISTS CoreProductionGetHelper //
CREATE PROCEDURE CoreProductionGetHelper(IN EntityId INT)
BEGIN
    SELECT e.EmployeeId AS OperatorID, e.EmployeeName AS OperatorName FROM EmployeeMaster e
    WHERE e.EntityId = EntityId AND e.IsDeleted = 0
    ORDER BY e.EmployeeName;
END //

DROP PROCEDURE IF EXISTS CoreProductionGetCastingAllDetailsById //
CREATE PROCEDURE CoreProductionGetCastingAllDetailsById(IN CastingId CHAR(36))
BEGIN
    SELECT cm.CastingId, cm.CastingCode, cm.CastingName, cm.GrossWeight AS GrossWt, cm.NetWeight AS NetWt, cm.DrawingNo, cm.MetalId,
        (SELECT COUNT(*) FROM CoreMaster c WHERE c.CastingId = cm.CastingId AND c.IsDeleted = 0) AS NoOfCores
    FROM CastingMaster cm WHERE cm.CastingId = CastingId;
END //

DROP PROCEDURE IF EXISTS FetchAllCoreBox //
CREATE PROCEDURE FetchAllCoreBox(IN CastingId CHAR(36), IN PatternId CHAR(36), IN EntityId INT, IN UsedForProduction TINYINT(1))
BEGIN
    SELECT cb.CoreBoxId, cb.CoreBoxName, cb.Cavity, cb.ApxWt, c.CoreId AS CoreMasterID, c.CoreName, c.NoOfCorePerCasting AS CorePerCasting,
        c.CastingId, c.PatternId
    FROM CoreBoxMaster cb JOIN CoreMaster c ON c.CoreId = cb.CoreId AND c.IsDeleted = 0
    WHERE cb.EntityId = EntityId AND cb.IsDeleted = 0 AND (IFNULL(UsedForProduction, 0) = 0 OR cb.UsedForProduction = 1)
      AND (CastingId IS NULL OR CastingId = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId)
      AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000' OR c.PatternId = PatternId)
    ORDER BY cb.CoreBoxName;
END //

DROP PROCEDURE IF EXISTS FetchCoreAvailableStock //
CREATE PROCEDURE FetchCoreAvailableStock(IN EntityId INT, IN PlantId VARCHAR(500), IN CoreId CHAR(36))
BEGIN
    SELECT c.CoreId, c.CoreName, IFNULL(SUM(cs.Qty), 0) AS AvailableStock
    FROM CoreMaster c
    LEFT JOIN CoreStock cs ON cs.CoreId = c.CoreId AND (IFNULL(PlantId, '') IN ('', '0') OR FIND_IN_SET(cs.PlantId, PlantId))
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0 AND (CoreId IS NULL OR CoreId = '00000000-0000-0000-0000-000000000000' OR c.CoreId = CoreId)
    GROUP BY c.CoreId, c.CoreName
    ORDER BY c.CoreName;
END //

-- Flags the entry deleted and takes its good cores back out of core stock; 1 when deleted.
DROP PROCEDURE IF EXISTS DeleteCoreProductionDetails //
CREATE PROCEDURE DeleteCoreProductionDetails(IN CoreProductionMasterId CHAR(36), IN UserId INT, IN IsInwardBatchWise TINYINT(1), IN IsConsumptionMethod TINYINT(1))
BEGIN
    IF EXISTS (SELECT 1 FROM CoreProductionMaster m WHERE m.CoreProductionMasterId = CoreProductionMasterId AND m.IsDeleted = 0) THEN
        CALL MoveCoreStock(CoreProductionMasterId, -1);
        UPDATE CoreProductionMaster m SET m.IsDeleted = 1, m.ModifiedBy = UserId, m.ModifiedOn = NOW() WHERE m.CoreProductionMasterId = CoreProductionMasterId;
        SELECT 1 AS Result;
    ELSE
        SELECT 0 AS Result;
    END IF;
END //

-- The entry with its core box rows.
DROP PROCEDURE IF EXISTS FetchCoreEntryDetails //
CREATE PROCEDURE FetchCoreEntryDetails(IN CoreProductionMasterId CHAR(36))
BEGIN
    SELECT m.CoreProductionMasterId, m.EntryNo, m.CoreDate, m.ShiftId AS CoreShiftId, m.CoreMakerId, m.SandTypeId, m.MachineId, m.StartTime, m.EndTime,
        m.SandWeight AS ApproxConsumedSandWeight, m.NewSandWeight AS NewSandConsumptionWeight, m.SandWastage AS SandWastageInKg, m.SandReasonId,
        m.CoreCastingId AS CastingId, m.NoOfShots AS ShotsNumber, m.PlanMasterId, m.Remarks, m.PlantId,
        t.CoreProductionId, t.CoreMasterId AS CoreMasterID, c.CoreName, t.CoreBoxId AS CoreBoxID, cb.CoreBoxName, t.Cavity, t.QtyCore, t.WeightOfCore,
        t.QtyOk, t.WeightOk, t.RejectedQuantity, t.RejectionWeight, t.ReasonId AS ReasonID
    FROM CoreProductionMaster m
    LEFT JOIN CoreProductionTrans t ON t.CoreProductionMasterId = m.CoreProductionMasterId
    LEFT JOIN CoreMaster c ON c.CoreId = t.CoreMasterId
    LEFT JOIN CoreBoxMaster cb ON cb.CoreBoxId = t.CoreBoxId
    WHERE m.CoreProductionMasterId = CoreProductionMasterId
    ORDER BY cb.CoreBoxName;
END //

-- Material a core box line consumed.
DROP PROCEDURE IF EXISTS FetchCoreConsumptionDetail //
CREATE PROCEDURE FetchCoreConsumptionDetail(IN CoreProductionId CHAR(36), IN SandProductionModule INT)
BEGIN
    SELECT cc.PurchaseItemId AS PurchaseItemID, i.ItemCode, i.ItemName, cc.Qty AS ConsumedQty, cc.IsReturn AS NewOrReturn, cc.RawBatchId
    FROM CoreMaterialConsumption cc LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemID = cc.PurchaseItemId
    WHERE cc.CoreProductionId = CoreProductionId
    ORDER BY i.ItemName;
END //

-- The plan rows of the core box line's core in the entry's plan.
DROP PROCEDURE IF EXISTS FetchCorePlanningDetails //
CREATE PROCEDURE FetchCorePlanningDetails(IN CoreProductionId CHAR(36))
BEGIN
    SELECT pt.PlanTransId AS PlanId, DATE_FORMAT(pt.PlanDate, '%d %b %Y') AS PlanDate, pt.CastingId, pt.PatternId, pt.CoreId AS CoreMasterID,
        pt.ReqCore, pt.PlanQty, t.QtyOk AS ActualQty, pt.PlanningReasonId
    FROM CoreProductionTrans t
    JOIN CoreProductionMaster m ON m.CoreProductionMasterId = t.CoreProductionMasterId
    JOIN PlanningTrans pt ON pt.PlanMasterId = m.PlanMasterId AND pt.CoreId = t.CoreMasterId
    WHERE t.CoreProductionId = CoreProductionId;
END //

-- Material the whole entry consumed, per item.
DROP PROCEDURE IF EXISTS FetchCoreSandConsumptionMaster //
CREATE PROCEDURE FetchCoreSandConsumptionMaster(IN CoreProductionMasterId CHAR(36), IN SandProductionModule INT)
BEGIN
    SELECT cc.PurchaseItemId AS PurchaseItemID, i.ItemCode, i.ItemName, SUM(cc.Qty) AS ConsumedQty, MAX(cc.IsReturn) AS NewOrReturn
    FROM CoreMaterialConsumption cc LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemID = cc.PurchaseItemId
    WHERE cc.CoreProductionMasterId = CoreProductionMasterId
    GROUP BY cc.PurchaseItemId, i.ItemCode, i.ItemName
    ORDER BY i.ItemName;
END //

DROP PROCEDURE IF EXISTS FetchCoreEntryDetailsByDate //
CREATE PROCEDURE FetchCoreEntryDetailsByDate(IN EntityId INT, IN CoreDate DATETIME, IN PlantId VARCHAR(500), IN IsPOPlantWiseUser INT)
BEGIN
    SELECT m.CoreProductionMasterId, m.EntryNo, DATE_FORMAT(m.CoreDate, '%d-%m-%Y') AS CoreDate, s.ShiftName, e.EmployeeName AS CoreMaker,
        (SELECT SUM(t.QtyOk) FROM CoreProductionTrans t WHERE t.CoreProductionMasterId = m.CoreProductionMasterId) AS QtyOk
    FROM CoreProductionMaster m
    LEFT JOIN ShiftMaster s ON s.ShiftId = m.ShiftId
    LEFT JOIN EmployeeMaster e ON e.EmployeeId = m.CoreMakerId
    WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND m.CoreDate = DATE(CoreDate)
      AND (IFNULL(IsPOPlantWiseUser, 0) = 0 OR IFNULL(PlantId, '') IN ('', '0') OR FIND_IN_SET(m.PlantId, PlantId))
    ORDER BY m.EntryNo;
END //

DROP PROCEDURE IF EXISTS FetchCoreBoxDetails //
CREATE PROCEDURE FetchCoreBoxDetails(IN CoreMasterId CHAR(36))
BEGIN
    SELECT cb.CoreBoxId AS CoreBoxID, cb.CoreBoxName, cb.Cavity, cb.ApxWt, c.NoOfCorePerCasting AS CorePerCasting, c.CoreWeight
    FROM CoreBoxMaster cb JOIN CoreMaster c ON c.CoreId = cb.CoreId
    WHERE cb.CoreId = CoreMasterId AND cb.IsDeleted = 0 ORDER BY cb.CoreBoxName;
END //

DROP PROCEDURE IF EXISTS FetchPlanMasterIdByCoreProduction //
CREATE PROCEDURE FetchPlanMasterIdByCoreProduction(IN CoreProductionMasterId CHAR(36))
BEGIN
    SELECT m.PlanMasterId FROM CoreProductionMaster m WHERE m.CoreProductionMasterId = CoreProductionMasterId;
END //

DROP PROCEDURE IF EXISTS FetchCoreDetails //
CREATE PROCEDURE FetchCoreDetails(IN EntityId INT, IN CastingId CHAR(36))
BEGIN
    SELECT c.CoreId AS CoreMasterID, c.CoreName, c.CoreCode, c.NoOfCorePerCasting AS CorePerCasting, c.CoreWeight, c.CastingId, c.PatternId
    FROM CoreMaster c
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0 AND (CastingId IS NULL OR CastingId = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId)
    ORDER BY c.CoreName;
END //

-- The core plan rows (plan type 2) of the plan for the casting and core, with the cores made against them.
DROP PROCEDURE IF EXISTS FetchCorePlanningRecord //
CREATE PROCEDURE FetchCorePlanningRecord(IN PlanMasterId BIGINT, IN CastingId CHAR(36), IN CoreMasterId CHAR(36), IN PrintOrderNumber TINYINT(1))
BEGIN
    SELECT pt.PlanTransId AS PlanId, pt.CastingId, pt.PatternId, pt.CoreId AS CoreMasterID, DATE_FORMAT(pt.PlanDate, '%d %b %Y') AS PlanDate, '' AS ActualDate,
        pt.PlanQty, pt.ReqCore,
        IFNULL((SELECT SUM(t.QtyOk) FROM CoreProductionMaster m JOIN CoreProductionTrans t ON t.CoreProductionMasterId = m.CoreProductionMasterId
                WHERE m.PlanMasterId = pt.PlanMasterId AND m.IsDeleted = 0 AND t.CoreMasterId = pt.CoreId), 0) AS ActualQty,
        IF(PrintOrderNumber, pt.OrderNo, NULL) AS OrderNo, 0 AS NotMatchedDate, 0 AS NotMatchedQty
    FROM PlanningTrans pt JOIN PlanningMaster p ON p.PlanMasterId = pt.PlanMasterId AND p.PlanType = 2
    WHERE pt.PlanMasterId = PlanMasterId
      AND (CastingId IS NULL OR CastingId = '00000000-0000-0000-0000-000000000000' OR pt.CastingId = CastingId)
      AND (CoreMasterId IS NULL OR CoreMasterId = '00000000-0000-0000-0000-000000000000' OR pt.CoreId = CoreMasterId)
    ORDER BY pt.PlanDate, pt.PlanTransId;
END //

-- Batch stock of the item on the floor of the plant.
DROP PROCEDURE IF EXISTS FetchCoreOnFloorStock //
CREATE PROCEDURE FetchCoreOnFloorStock(IN EntityId INT, IN PurchaseItemId CHAR(36), IN RawBatchId INT, IN MaterialIssueTransId CHAR(36), IN PlantId BIGINT)
BEGIN
    SELECT s.RawBatchId, s.RawBatchNo, s.PurchaseItemId AS PurchaseItemID, s.BatchStock, s.UOM
    FROM ItemBatchStock s
    WHERE s.PurchaseItemId = PurchaseItemId AND (IFNULL(PlantId, 0) = 0 OR s.PlantId = PlantId)
      AND (s.EntityId IS NULL OR s.EntityId = EntityId) AND (IFNULL(RawBatchId, 0) = 0 OR s.RawBatchId = RawBatchId) AND s.BatchStock > 0
    ORDER BY s.RawBatchId;
END //

DROP PROCEDURE IF EXISTS InsertCoreProduction //
CREATE PROCEDURE InsertCoreProduction(IN EntityId INT, IN CoreDate DATETIME, IN StartTime DATETIME, IN EndTime DATETIME, IN CastingId CHAR(36),
    IN CoreMakerId INT, IN SandTypeId INT, IN CoreShiftId INT, IN MachineId CHAR(36), IN CoreProductionType INT, IN SandWeight DOUBLE,
    IN NewSandWeight DECIMAL(18,3), IN ShotsNumber INT, IN SandWastage DECIMAL(18,3), IN SandReasonId INT, IN Remarks VARCHAR(500), IN PlantId BIGINT,
    IN UserId INT, IN CoreRows LONGTEXT, IN StockRows LONGTEXT, IN HelperRows LONGTEXT, IN EntryNo VARCHAR(50))
BEGIN
    DECLARE newId CHAR(36) DEFAULT UUID();
    INSERT INTO CoreProductionMaster (CoreProductionMasterId, EntryNo, CoreDate, ShiftId, CoreMakerId, SandTypeId, MachineId, StartTime, EndTime,
        ProductionType, SandWeight, NewSandWeight, SandWastage, SandReasonId, CoreCastingId, NoOfShots, Remarks, EntityId, PlantId, CreatedBy)
    VALUES (newId, EntryNo, DATE(CoreDate), NULLIF(CoreShiftId, 0), NULLIF(CoreMakerId, 0), NULLIF(SandTypeId, 0), MachineId, StartTime, EndTime,
        CoreProductionType, SandWeight, NewSandWeight, SandWastage, NULLIF(SandReasonId, 0), CastingId, ShotsNumber, Remarks, EntityId, PlantId, UserId);
    CALL SaveCoreProductionRows(newId, CoreRows, StockRows, HelperRows);
    INSERT INTO EntryNumberLog (EntityId, ModuleCode, EntryNo) VALUES (EntityId, '26', IFNULL(EntryNo, ''));
    SELECT 1 AS Result;
END //

DROP PROCEDURE IF EXISTS UpdateCoreProduction //
CREATE PROCEDURE UpdateCoreProduction(IN EntityId INT, IN CoreDate DATETIME, IN StartTime DATETIME, IN EndTime DATETIME, IN CastingId CHAR(36),
    IN CoreMakerId INT, IN SandTypeId INT, IN CoreShiftId INT, IN MachineId CHAR(36), IN CoreProductionType INT, IN SandWeight DOUBLE,
    IN NewSandWeight DECIMAL(18,3), IN ShotsNumber INT, IN SandWastage DECIMAL(18,3), IN SandReasonId INT, IN Remarks VARCHAR(500), IN PlantId BIGINT,
    IN UserId INT, IN CoreRows LONGTEXT, IN StockRows LONGTEXT, IN HelperRows LONGTEXT, IN CoreProductionMasterId CHAR(36))
BEGIN
    IF NOT EXISTS (SELECT 1 FROM CoreProductionMaster m WHERE m.CoreProductionMasterId = CoreProductionMasterId AND m.IsDeleted = 0) THEN
        SELECT 0 AS Result;
    ELSE
        CALL MoveCoreStock(CoreProductionMasterId, -1);
        UPDATE CoreProductionMaster m SET m.CoreDate = DATE(CoreDate), m.ShiftId = NULLIF(CoreShiftId, 0), m.CoreMakerId = NULLIF(CoreMakerId, 0),
            m.SandTypeId = NULLIF(SandTypeId, 0), m.MachineId = MachineId, m.StartTime = StartTime, m.EndTime = EndTime, m.ProductionType = CoreProductionType,
            m.SandWeight = SandWeight, m.NewSandWeight = NewSandWeight, m.SandWastage = SandWastage, m.SandReasonId = NULLIF(SandReasonId, 0),
            m.CoreCastingId = CastingId, m.NoOfShots = ShotsNumber, m.Remarks = Remarks, m.ModifiedBy = UserId, m.ModifiedOn = NOW()
        WHERE m.CoreProductionMasterId = CoreProductionMasterId;
        DELETE FROM CoreMaterialConsumption WHERE CoreMaterialConsumption.CoreProductionMasterId = CoreProductionMasterId;
        DELETE FROM CoreProductionTrans WHERE CoreProductionTrans.CoreProductionMasterId = CoreProductionMasterId;
        DELETE FROM CoreProductionHelper WHERE CoreProductionHelper.CoreProductionMasterId = CoreProductionMasterId;
        CALL SaveCoreProductionRows(CoreProductionMasterId, CoreRows, StockRows, HelperRows);
        SELECT 1 AS Result;
    END IF;
END //

-- The entry's core box rows, the material each consumed and its helpers (JSON rows of the service's XML), then its good cores into core stock.
DROP PROCEDURE IF EXISTS SaveCoreProductionRows //
CREATE PROCEDURE SaveCoreProductionRows(IN MasterId CHAR(36), IN CoreRows LONGTEXT, IN StockRows LONGTEXT, IN HelperRows LONGTEXT)
BEGIN
    INSERT INTO CoreProductionTrans (CoreProductionId, CoreProductionMasterId, CoreMasterId, CoreBoxId, Cavity, QtyCore, WeightOfCore, QtyOk, WeightOk,
        RejectedQuantity, RejectionWeight, ReasonId)
    SELECT IF(IFNULL(r.CoreProductionId, '') IN ('', '00000000-0000-0000-0000-000000000000'), UUID(), r.CoreProductionId), MasterId, r.CoreMasterID,
        r.CoreBoxID, IFNULL(r.Cavity, 0), IFNULL(r.qtyCore, 0), IFNULL(r.WeightofCore, 0), IFNULL(r.qtyok, 0), IFNULL(r.weightok, 0),
        IFNULL(r.RejectedQuantity, 0), IFNULL(r.RejectionWeight, 0), NULLIF(r.ReasonID, 0)
    FROM JSON_TABLE(IFNULL(CoreRows, '[]'), '$[*]' COLUMNS (CoreProductionId VARCHAR(36) PATH '$.CoreProductionId', CoreMasterID CHAR(36) PATH '$.CoreMasterID',
        CoreBoxID CHAR(36) PATH '$.CoreBoxID', Cavity INT PATH '$.Cavity', qtyCore INT PATH '$.qtyCore', WeightofCore DECIMAL(18,3) PATH '$.WeightofCore',
        qtyok INT PATH '$.qtyok', weightok DECIMAL(18,3) PATH '$.weightok', RejectedQuantity INT PATH '$.RejectedQuantity',
        RejectionWeight DECIMAL(18,3) PATH '$.RejectionWeight', ReasonID BIGINT PATH '$.ReasonID')) r;
    INSERT INTO CoreMaterialConsumption (CoreProductionMasterId, CoreProductionId, PurchaseItemId, Qty, IsReturn, EntityId, PlantId)
    SELECT MasterId, (SELECT t.CoreProductionId FROM CoreProductionTrans t WHERE t.CoreProductionMasterId = MasterId AND t.CoreMasterId = s.CoreMasterID
                      AND t.CoreBoxId = s.CoreBoxID LIMIT 1),
        s.PurchaseItemID, s.ConsumedQty, IF(s.NewOrReturn = 'true', 1, 0), m.EntityId, m.PlantId
    FROM JSON_TABLE(IFNULL(StockRows, '[]'), '$[*]' COLUMNS (PurchaseItemID CHAR(36) PATH '$.PurchaseItemID', ConsumedQty DECIMAL(18,3) PATH '$.ConsumedQty',
        NewOrReturn VARCHAR(10) PATH '$.NewOrReturn', CoreMasterID CHAR(36) PATH '$.CoreMasterID', CoreBoxID CHAR(36) PATH '$.CoreBoxID')) s
    JOIN CoreProductionMaster m ON m.CoreProductionMasterId = MasterId
    WHERE s.PurchaseItemID IS NOT NULL AND IFNULL(s.ConsumedQty, 0) > 0;
    INSERT IGNORE INTO CoreProductionHelper (CoreProductionMasterId, EmployeeId)
    SELECT MasterId, h.OperatorID
    FROM JSON_TABLE(IFNULL(HelperRows, '[]'), '$[*]' COLUMNS (OperatorID BIGINT PATH '$.OperatorID')) h
    WHERE IFNULL(h.OperatorID, 0) > 0;
    CALL MoveCoreStock(MasterId, 1);
END //

-- Adds (Direction 1) or takes back (-1) the entry's good cores in the plant's core stock.
DROP PROCEDURE IF EXISTS MoveCoreStock //
CREATE PROCEDURE MoveCoreStock(IN MasterId CHAR(36), IN Direction INT)
BEGIN
    INSERT INTO CoreStock (CoreId, CoreName, CastingId, PatternId, Qty, EntityId, PlantId)
    SELECT t.CoreMasterId, c.CoreName, c.CastingId, c.PatternId, Direction * SUM(t.QtyOk), m.EntityId, IFNULL(m.PlantId, 0)
    FROM CoreProductionMaster m
    JOIN CoreProductionTrans t ON t.CoreProductionMasterId = m.CoreProductionMasterId
    LEFT JOIN CoreMaster c ON c.CoreId = t.CoreMasterId
    WHERE m.CoreProductionMasterId = MasterId AND t.CoreMasterId IS NOT NULL
    GROUP BY t.CoreMasterId, c.CoreName, c.CastingId, c.PatternId, m.EntityId, m.PlantId
    ON DUPLICATE KEY UPDATE Qty = CoreStock.Qty + VALUES(Qty);
END //

DELIMITER ;
