DELIMITER //

DROP PROCEDURE IF EXISTS GetFurnaceList //
CREATE PROCEDURE GetFurnaceList()
BEGIN
    SELECT f.FurnaceId, f.FurnaceName FROM FurnaceMaster f WHERE f.IsDeleted = 0 ORDER BY f.FurnaceName;
END //

DROP PROCEDURE IF EXISTS GetFurnaceWiseLiningNo //
CREATE PROCEDURE GetFurnaceWiseLiningNo(IN FurnaceId BIGINT)
BEGIN
    SELECT l.FurnaceId, f.FurnaceName, l.LiningNo FROM FurnaceLining l JOIN FurnaceMaster f ON f.FurnaceId = l.FurnaceId
    WHERE l.FurnaceId = FurnaceId ORDER BY l.LiningNo;
END //

DROP PROCEDURE IF EXISTS GetEmpoyeeNameCodeAccordingtoProcess //
CREATE PROCEDURE GetEmpoyeeNameCodeAccordingtoProcess(IN MenuId BIGINT, IN DepartmentCode VARCHAR(50), IN EmployeeType INT, IN IsDepartmentwiseDataEnable TINYINT)
BEGIN
    SELECT e.EmployeeId AS OperatorID, e.EmployeeName AS OperatorName, e.EmployeeId, e.EmployeeName
    FROM EmployeeMaster e LEFT JOIN MenuMaster m ON m.MenuId = MenuId
    WHERE e.EmployeeType = EmployeeType AND e.IsActive = 1 AND e.IsDeleted = 0
      AND (IsDepartmentwiseDataEnable = 0 OR e.DepartmentCode = DepartmentCode)
      AND (m.ProcessId IS NULL OR e.ProcessId IS NULL OR e.ProcessId = m.ProcessId)
    ORDER BY e.EmployeeName;
END //

DROP PROCEDURE IF EXISTS GetPOSeries //
CREATE PROCEDURE GetPOSeries(IN Dispatch_ID INT, IN SeriesType INT, IN IsRejection INT, IN IsExport INT, IN IsCasting INT, IN PlantId VARCHAR(500),
    IN IsMatInwForJobWork INT, IN IsSRNDetailWiseSeries TINYINT, IN IsInwardForPlant TINYINT, IN EntityId INT, IN pi_PlantID INT,
    IN IsPOImport TINYINT, IN IsReturnAgainstTransfer TINYINT, IN IsSeriesActive TINYINT)
BEGIN
    SELECT s.InvoiceSeriesName, s.SeriesId, s.IsDefault, s.IsRejection
    FROM InvoiceSeriesMaster s
    WHERE s.IsDeleted = 0 AND s.EntityId = EntityId AND s.SeriesType = SeriesType AND s.IsRejection = IsRejection
      AND s.IsExport = IsExport AND s.IsCasting = IsCasting AND s.IsMatInwForJobWork = IsMatInwForJobWork
      AND s.IsSRNDetailWiseSeries = IsSRNDetailWiseSeries AND s.IsInwardForPlant = IsInwardForPlant
      AND s.IsPOImport = IsPOImport AND s.IsReturnAgainstTransfer = IsReturnAgainstTransfer AND s.IsActive = IsSeriesActive
      AND (pi_PlantID = 0 OR s.PlantId = pi_PlantID)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(s.PlantId, PlantId) > 0)
    ORDER BY s.IsDefault DESC, s.InvoiceSeriesName;
END //

-- A casting's stock in each stage, with what is out at job work.
DROP PROCEDURE IF EXISTS GetStockBreakUp //
CREATE PROCEDURE GetStockBreakUp(IN CastingId CHAR(36), IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT cs.Stage, SUM(cs.Qty) AS Qty
    FROM CastingStock cs
    WHERE cs.CastingId = CastingId AND cs.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cs.PlantId, PlantId))
    GROUP BY cs.Stage
    UNION ALL
    SELECT 'Job Work', SUM(j.Qty - j.ReturnedQty)
    FROM JobOutChallan j
    WHERE j.CastingId = CastingId AND j.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(j.PlantId, PlantId))
    HAVING SUM(j.Qty - j.ReturnedQty) <> 0;
END //

-- A casting's in-house stock per heat and stage.
DROP PROCEDURE IF EXISTS GetInhouseCastingStock //
CREATE PROCEDURE GetInhouseCastingStock(IN CastingId CHAR(36))
BEGIN
    SELECT c.CastingCode, c.CastingName, cs.HeatNo, cs.Stage, cs.PlantId, SUM(cs.Qty) AS Qty
    FROM CastingStock cs LEFT JOIN CastingMaster c ON c.CastingId = cs.CastingId
    WHERE cs.CastingId = CastingId
    GROUP BY c.CastingCode, c.CastingName, cs.HeatNo, cs.Stage, cs.PlantId
    HAVING SUM(cs.Qty) <> 0
    ORDER BY cs.HeatNo, cs.Stage;
END //

DELIMITER ;

-- M8: the casting lookups of the pouring entry and register.
DELIMITER //

DROP PROCEDURE IF EXISTS GetCastingDetailsFromCastingId //
CREATE PROCEDURE GetCastingDetailsFromCastingId(IN CastingId CHAR(36), IN EntityId INT)
BEGIN
    SELECT c.CastingId, c.CastingName, c.CastingCode, c.PatternId AS DieId
    FROM CastingMaster c WHERE c.CastingId = CastingId AND c.EntityId = EntityId;
END //

-- The customer's castings (every casting when CustomerId is empty); inactive ones only when ShowDeleted is 1.
DROP PROCEDURE IF EXISTS GetCastingNameByCustomer //
CREATE PROCEDURE GetCastingNameByCustomer(IN EntityId INT, IN PlantIdString VARCHAR(1000), IN CustomerId CHAR(36), IN ShowDeleted INT, IN JobWork INT, IN Active INT)
BEGIN
    SELECT c.CastingId, c.CastingName, c.CastingCode FROM CastingMaster c
    WHERE c.EntityId = EntityId AND (ShowDeleted = 1 OR c.IsActive = 1)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
    ORDER BY c.CastingName;
END //

DELIMITER ;
