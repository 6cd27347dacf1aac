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

DROP PROCEDURE IF EXISTS GetCastingRateHistory //
CREATE PROCEDURE GetCastingRateHistory(IN CastingId CHAR(36),
    IN CastingName VARCHAR(200),
    IN CustomerId CHAR(36),
    IN MetalId INT,
    IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN FromDate DATETIME,
    IN ToDate DATETIME)
BEGIN
    SELECT ot.CastingId, cm.CastingName, cm.CastingCode, o.CustomerId, c.CustomerName, ot.MetalId, m.MetalName, MIN(ot.Rate) AS MinRate, MAX(ot.Rate) AS MaxRate, (SELECT ot2.Rate FROM OrderTrans ot2 JOIN OrderMaster o2 ON o2.OrderID = ot2.OrderID WHERE o2.IsDeleted = 0 AND ot2.CastingId = ot.CastingId AND o2.CustomerId = o.CustomerId ORDER BY o2.OrderDate DESC, ot2.OrderItemId DESC LIMIT 1) AS CurrentRate, MAX(o.OrderDate) AS LastOrderDate, COUNT(*) AS OrderCount
    FROM OrderMaster o JOIN OrderTrans ot ON ot.OrderID = o.OrderID LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId LEFT JOIN CustomerMaster c ON c.CustomerId = o.CustomerId LEFT JOIN MetalMaster m ON m.MetalId = ot.MetalId
    WHERE o.IsDeleted = 0
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ot.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR o.CustomerId = CustomerId)
      AND (IFNULL(MetalId, 0) = 0 OR ot.MetalId = MetalId)
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR o.OrderDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR o.OrderDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY))
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND o.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(o.PlantId, PlantId) > 0)
    GROUP BY ot.CastingId, o.CustomerId, ot.MetalId
    ORDER BY cm.CastingName, c.CustomerName;
END //

DROP PROCEDURE IF EXISTS GetCastingRateHistorySub //
CREATE PROCEDURE GetCastingRateHistorySub(IN CastingId CHAR(36),
    IN CustomerId CHAR(36),
    IN MetalId INT,
    IN FromDate DATETIME,
    IN ToDate DATETIME)
BEGIN
    SELECT ot.CastingId, cm.CastingName, cm.CastingCode, o.CustomerId, c.CustomerName, ot.MetalId, m.MetalName, o.OrderID, o.OaSRNo, o.OrderDate, ot.Qty, ot.Rate
    FROM OrderMaster o JOIN OrderTrans ot ON ot.OrderID = o.OrderID LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId LEFT JOIN CustomerMaster c ON c.CustomerId = o.CustomerId LEFT JOIN MetalMaster m ON m.MetalId = ot.MetalId
    WHERE o.IsDeleted = 0
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ot.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR o.CustomerId = CustomerId)
      AND (IFNULL(MetalId, 0) = 0 OR ot.MetalId = MetalId)
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR o.OrderDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR o.OrderDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY))
    ORDER BY o.OrderDate DESC, ot.OrderItemId DESC;
END //

DROP PROCEDURE IF EXISTS GetCastingRateHistoryViewReport //
CREATE PROCEDURE GetCastingRateHistoryViewReport(IN CastingId CHAR(36),
    IN CastingName VARCHAR(200),
    IN CustomerId CHAR(36),
    IN MetalId INT,
    IN ShowHistory TINYINT(1),
    IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN FromDate DATETIME,
    IN ToDate DATETIME)
BEGIN
    SELECT ot.CastingId, cm.CastingName, cm.CastingCode, o.CustomerId, c.CustomerName, ot.MetalId, m.MetalName, o.OrderID, o.OaSRNo, o.OrderDate, ot.Qty, ot.Rate
    FROM OrderMaster o JOIN OrderTrans ot ON ot.OrderID = o.OrderID LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId LEFT JOIN CustomerMaster c ON c.CustomerId = o.CustomerId LEFT JOIN MetalMaster m ON m.MetalId = ot.MetalId
    WHERE o.IsDeleted = 0
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ot.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR o.CustomerId = CustomerId)
      AND (IFNULL(MetalId, 0) = 0 OR ot.MetalId = MetalId)
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR o.OrderDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR o.OrderDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY))
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND o.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(o.PlantId, PlantId) > 0)
      AND (IFNULL(ShowHistory, 0) = 1 OR ot.OrderItemId = (SELECT ot2.OrderItemId FROM OrderTrans ot2 JOIN OrderMaster o2 ON o2.OrderID = ot2.OrderID WHERE o2.IsDeleted = 0 AND ot2.CastingId = ot.CastingId AND o2.CustomerId = o.CustomerId ORDER BY o2.OrderDate DESC, ot2.OrderItemId DESC LIMIT 1))
    ORDER BY cm.CastingName, c.CustomerName, o.OrderDate DESC;
END //

DROP PROCEDURE IF EXISTS CheckCastingPartFurtherUsed //
CREATE PROCEDURE CheckCastingPartFurtherUsed(IN PartId CHAR(36), IN CastingId CHAR(36))
BEGIN
    SELECT COUNT(*) FROM CastingComponent cc WHERE cc.PartId = PartId AND cc.CastingId <> CastingId;
END //

DROP PROCEDURE IF EXISTS GetAllMetalList //
CREATE PROCEDURE GetAllMetalList(IN EntityId BIGINT, IN AssemblyNotFetch INT)
BEGIN
    SELECT m.MetalId, m.MetalName FROM MetalMaster m
    WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND (AssemblyNotFetch = 0 OR m.IsAssembly = 0) ORDER BY m.MetalName;
END //

-- CastingDataProvider (M4 part).

DROP PROCEDURE IF EXISTS GetCastingWiseGradeProperty //
CREATE PROCEDURE GetCastingWiseGradeProperty(IN CastingId CHAR(36))
BEGIN
    SELECT c.CastingId, c.CastingCode, c.CastingName, cm.MetalId, m.MetalName, g.ElementId, e.ElementName, g.`MinValue`, g.`MaxValue`
    FROM CastingMaster c JOIN CastingMetalMapping cm ON cm.CastingId = c.CastingId LEFT JOIN MetalMaster m ON m.MetalId = cm.MetalId
    JOIN MetalGradeProperty g ON g.MetalId = cm.MetalId LEFT JOIN SpectroElement e ON e.ElementId = g.ElementId
    WHERE c.CastingId = CastingId ORDER BY e.DisplayOrder, g.ElementId;
END //

-- M8: the casting lookups of the pouring entry and register.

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
