DELIMITER //

DROP PROCEDURE IF EXISTS GetFurnaceList //
CREATE PROCEDURE GetFurnaceList(IN UserId INT)
BEGIN
    SELECT f.FurnaceId, f.FurnaceName, f.ShortCode, f.Capacity FROM FurnaceMaster f JOIN UserMaster um ON um.EntityId = f.EntityId AND um.UserId = UserId
    WHERE f.IsDeleted = 0 ORDER BY f.FurnaceName;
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
      AND (IsDepartmentwiseDataEnable = 0 OR CAST(e.DepartmentId AS CHAR) = DepartmentCode)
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

-- CastingDataProvider: the lookups of the purchase pages.

DROP PROCEDURE IF EXISTS GetCastingWiseGradeProperty //
CREATE PROCEDURE GetCastingWiseGradeProperty(IN CastingId CHAR(36))
BEGIN
    SELECT c.CastingId, c.CastingCode, c.CastingName, cm.MetalId, m.MetalName, g.ElementId, e.ElementName, g.`MinValue`, g.`MaxValue`
    FROM CastingMaster c JOIN CastingMetalMapping cm ON cm.CastingId = c.CastingId LEFT JOIN MetalMaster m ON m.MetalId = cm.MetalId
    JOIN MetalGradeProperty g ON g.MetalId = cm.MetalId LEFT JOIN SpectroElement e ON e.ElementId = g.ElementId
    WHERE c.CastingId = CastingId ORDER BY e.DisplayOrder, g.ElementId;
END //

-- The casting lookups of the pouring entry and register.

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

-- From the register (IsFromRegister 1) the castings that came back from job work rejected or short; otherwise the active castings.
DROP PROCEDURE IF EXISTS GetCastingCodeOfRejection //
CREATE PROCEDURE GetCastingCodeOfRejection(IN IsFromRegister INT, IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT c.CastingId, c.CastingCode FROM CastingMaster c
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0 AND c.IsActive = 1
      AND (IFNULL(IsFromRegister, 0) = 0 OR EXISTS (SELECT 1 FROM JobReturn r WHERE r.CastingId = c.CastingId AND r.IsDeleted = 0
          AND r.RejectedQty + r.LossQty > 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId) > 0)))
    ORDER BY c.CastingCode;
END //

DROP PROCEDURE IF EXISTS GetCastingNameOfRejection //
CREATE PROCEDURE GetCastingNameOfRejection(IN IsFromRegister INT, IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT c.CastingId, c.CastingName FROM CastingMaster c
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0 AND c.IsActive = 1
      AND (IFNULL(IsFromRegister, 0) = 0 OR EXISTS (SELECT 1 FROM JobReturn r WHERE r.CastingId = c.CastingId AND r.IsDeleted = 0
          AND r.RejectedQty + r.LossQty > 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId) > 0)))
    ORDER BY c.CastingName;
END //

-- Series, orders, drawing and route-card lookups of the quality screens

DROP PROCEDURE IF EXISTS GetSeriesOfType //
CREATE PROCEDURE GetSeriesOfType(IN SeriesType INT, IN IsRejection INT, IN IsCasting INT, IN PlantId VARCHAR(500), IN IsMatInwForJobWork INT, IN IsSRNDetailWiseSeries TINYINT, IN IsInwardForPlant TINYINT)
BEGIN
    SELECT s.InvoiceSeriesName, s.SeriesId, s.IsDefault, s.IsRejection
    FROM InvoiceSeriesMaster s
    WHERE s.IsDeleted = 0 AND s.IsActive = 1 AND s.SeriesType = SeriesType AND s.IsRejection = IsRejection AND s.IsCasting = IsCasting
      AND s.IsMatInwForJobWork = IsMatInwForJobWork AND s.IsSRNDetailWiseSeries = IsSRNDetailWiseSeries AND s.IsInwardForPlant = IsInwardForPlant
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(s.PlantId, PlantId) > 0)
    ORDER BY s.IsDefault DESC, s.InvoiceSeriesName;
END //

DROP PROCEDURE IF EXISTS GetAllOrderDetails //
CREATE PROCEDURE GetAllOrderDetails(IN CastingId CHAR(36), IN MetalId BIGINT, IN PrintOrderNo TINYINT(1))
BEGIN
    SELECT DISTINCT IF(PrintOrderNo AND IFNULL(o.CustomerOrderNo, '') <> '', CONCAT(o.OaSRNo, ' / ', o.CustomerOrderNo), o.OaSRNo) AS OANo, o.OrderUniqueId AS CustomerOrderId
    FROM OrderMaster o JOIN OrderTrans ot ON ot.OrderID = o.OrderID
    WHERE ot.CastingId = CastingId AND (IFNULL(MetalId, 0) = 0 OR ot.MetalId = MetalId) AND o.IsDeleted = 0 AND o.IsCancel = 0 AND o.IsShortClose = 0
    ORDER BY OANo;
END //

DROP PROCEDURE IF EXISTS GetDrawingNoOfCasting //
CREATE PROCEDURE GetDrawingNoOfCasting(IN CastingId CHAR(36), IN MetalId BIGINT)
BEGIN
    SELECT c.DrawingNo FROM CastingMaster c WHERE c.CastingId = CastingId AND IFNULL(c.DrawingNo, '') <> '';
END //

DROP PROCEDURE IF EXISTS GetCastingParameter //
CREATE PROCEDURE GetCastingParameter(IN CastingId CHAR(36))
BEGIN
    SELECT i.UpdateSrNo, d.SrNo, d.ParameterId, i.CastingId, d.ObserDim AS CastingDim, d.Remarks AS DisplayName, d.MeasuringTechId AS CommonDataId
    FROM CastingDimInspectionDetail d JOIN CastingDimInspection i ON i.InspectionId = d.InspectionId
    WHERE i.InspectionId = (SELECT MAX(x.InspectionId) FROM CastingDimInspection x WHERE x.CastingId = CastingId)
    ORDER BY d.SrNo, d.ColumnSrNo;
END //

DROP PROCEDURE IF EXISTS CheckRouteCardExistforCasting //
CREATE PROCEDURE CheckRouteCardExistforCasting(IN CastingId CHAR(36), IN MetalId BIGINT)
BEGIN
    SELECT IF(EXISTS (SELECT 1 FROM CastingRouteCard rc WHERE rc.CastingId = CastingId), '1', '0');
END //

DROP PROCEDURE IF EXISTS IsRouteCardAvaible //
CREATE PROCEDURE IsRouteCardAvaible(IN CastingId CHAR(36), IN ProcessId CHAR(36), IN MetalId BIGINT, IN IsoCode VARCHAR(50))
BEGIN
    SELECT rc.CastingId AS PartId FROM CastingRouteCard rc WHERE rc.CastingId = CastingId AND rc.ProcessId = ProcessId;
END //

-- Casting lookups, bulk casting import, casting images, cores, dies and contracts

DROP PROCEDURE IF EXISTS GetCastingNameList //
CREATE PROCEDURE GetCastingNameList(IN EntityId INT, IN PlantId VARCHAR(500), IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN CustomerId CHAR(36), IN AssemblyNotFetch INT, IN ViewPartNo INT, IN IsForging INT, IN IsAllLoad INT, IN IsOnlyRouteCasting TINYINT(1))
BEGIN
    SELECT c.CastingId, c.CastingName, IF(IFNULL(ViewPartNo, 1) = 1, CONCAT(c.CastingName, ' - ', IFNULL(c.CastingCode, '')), c.CastingName) AS castingNameCode, c.CastingCode, c.DrawingNo,
           CAST(c.NetWeight AS DOUBLE) AS CastingNetWeight, CAST(c.GrossWeight AS DOUBLE) AS GrossWeight, CAST(c.NetWeight AS DOUBLE) AS Weight, CAST(IFNULL((SELECT SUM(s.Qty) FROM CastingStock s WHERE s.CastingId = c.CastingId), 0) AS SIGNED) AS Stock
    FROM CastingMaster c LEFT JOIN MetalMaster m ON m.MetalId = c.MetalId
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR c.PlantId IS NULL OR FIND_IN_SET(c.PlantId, PlantId) > 0) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR c.CastingName = CastingName) AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
      AND (IFNULL(IsAllLoad, 0) = 1 OR c.IsActive = 1)
      AND (IFNULL(AssemblyNotFetch, 0) = 0 OR NOT EXISTS (SELECT 1 FROM CastingComponent cc WHERE cc.CastingId = c.CastingId))
      AND (IFNULL(IsForging, 0) = 0 OR m.MetalType = 'Forging')
      AND (IFNULL(IsOnlyRouteCasting, 0) = 0 OR EXISTS (SELECT 1 FROM CastingRouteCard rc WHERE rc.CastingId = c.CastingId))
    ORDER BY c.CastingName, c.CastingCode;
END //

DROP PROCEDURE IF EXISTS GetCastingDetailsWithParts //
CREATE PROCEDURE GetCastingDetailsWithParts(IN EntityId INT, IN PlantId VARCHAR(500), IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN CustomerId CHAR(36), IN AssemblyNotFetch INT, IN ViewPartNo INT, IN IsForging INT, IN IsAllLoad INT, IN IsOnlyRouteCasting TINYINT(1))
BEGIN
    SELECT c.CastingId, c.CastingName, IF(IFNULL(ViewPartNo, 1) = 1, CONCAT(c.CastingName, ' - ', IFNULL(c.CastingCode, '')), c.CastingName) AS castingNameCode, c.CastingCode, c.DrawingNo,
           CAST(c.NetWeight AS DOUBLE) AS CastingNetWeight, CAST(c.GrossWeight AS DOUBLE) AS GrossWeight, CAST(c.NetWeight AS DOUBLE) AS Weight, CAST(IFNULL((SELECT SUM(s.Qty) FROM CastingStock s WHERE s.CastingId = c.CastingId), 0) AS SIGNED) AS Stock, (SELECT COUNT(*) FROM CastingComponent cc WHERE cc.CastingId = c.CastingId) AS PartCount
    FROM CastingMaster c LEFT JOIN MetalMaster m ON m.MetalId = c.MetalId
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR c.PlantId IS NULL OR FIND_IN_SET(c.PlantId, PlantId) > 0) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR c.CastingName = CastingName) AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
      AND (IFNULL(IsAllLoad, 0) = 1 OR c.IsActive = 1)
      AND (IFNULL(AssemblyNotFetch, 0) = 0 OR NOT EXISTS (SELECT 1 FROM CastingComponent cc WHERE cc.CastingId = c.CastingId))
      AND (IFNULL(IsForging, 0) = 0 OR m.MetalType = 'Forging')
      AND (IFNULL(IsOnlyRouteCasting, 0) = 0 OR EXISTS (SELECT 1 FROM CastingRouteCard rc WHERE rc.CastingId = c.CastingId))
    ORDER BY c.CastingName, c.CastingCode;
END //

DROP PROCEDURE IF EXISTS GetDrawingNumber //
CREATE PROCEDURE GetDrawingNumber(IN EntityId INT, IN PlantId VARCHAR(500), IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN CustomerId CHAR(36), IN AssemblyNotFetch INT, IN ViewPartNo INT, IN IsForging INT, IN IsAllLoad INT, IN IsOnlyRouteCasting TINYINT(1))
BEGIN
    SELECT DISTINCT c.DrawingNo FROM CastingMaster c LEFT JOIN MetalMaster m ON m.MetalId = c.MetalId
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR c.PlantId IS NULL OR FIND_IN_SET(c.PlantId, PlantId) > 0) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR c.CastingName = CastingName) AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
      AND (IFNULL(IsAllLoad, 0) = 1 OR c.IsActive = 1)
      AND (IFNULL(AssemblyNotFetch, 0) = 0 OR NOT EXISTS (SELECT 1 FROM CastingComponent cc WHERE cc.CastingId = c.CastingId))
      AND (IFNULL(IsForging, 0) = 0 OR m.MetalType = 'Forging')
      AND (IFNULL(IsOnlyRouteCasting, 0) = 0 OR EXISTS (SELECT 1 FROM CastingRouteCard rc WHERE rc.CastingId = c.CastingId)) AND IFNULL(c.DrawingNo, '') <> ''
    ORDER BY c.DrawingNo;
END //

DROP PROCEDURE IF EXISTS GetCastingOtherName //
CREATE PROCEDURE GetCastingOtherName(IN EntityId INT, IN PlantId VARCHAR(500), IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN CustomerId CHAR(36), IN AssemblyNotFetch INT, IN ViewPartNo INT, IN IsForging INT, IN IsAllLoad INT, IN IsOnlyRouteCasting TINYINT(1))
BEGIN
    SELECT DISTINCT c.OtherName FROM CastingMaster c LEFT JOIN MetalMaster m ON m.MetalId = c.MetalId
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR c.PlantId IS NULL OR FIND_IN_SET(c.PlantId, PlantId) > 0) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR c.CastingName = CastingName) AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
      AND (IFNULL(IsAllLoad, 0) = 1 OR c.IsActive = 1)
      AND (IFNULL(AssemblyNotFetch, 0) = 0 OR NOT EXISTS (SELECT 1 FROM CastingComponent cc WHERE cc.CastingId = c.CastingId))
      AND (IFNULL(IsForging, 0) = 0 OR m.MetalType = 'Forging')
      AND (IFNULL(IsOnlyRouteCasting, 0) = 0 OR EXISTS (SELECT 1 FROM CastingRouteCard rc WHERE rc.CastingId = c.CastingId)) AND IFNULL(c.OtherName, '') <> ''
    ORDER BY c.OtherName;
END //

DROP PROCEDURE IF EXISTS GetCastingCodeAccordingtoMachineRouteCard //
CREATE PROCEDURE GetCastingCodeAccordingtoMachineRouteCard(IN EntityId INT, IN PlantId VARCHAR(500), IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN CustomerId CHAR(36), IN AssemblyNotFetch INT, IN ViewPartNo INT, IN IsForging INT, IN IsAllLoad INT, IN IsOnlyRouteCasting TINYINT(1), IN MachineId CHAR(36), IN ProcessId CHAR(36))
BEGIN
    SELECT DISTINCT c.CastingId, c.CastingCode, c.CastingName
    FROM CastingMaster c LEFT JOIN MetalMaster m ON m.MetalId = c.MetalId JOIN CastingRouteCard rc ON rc.CastingId = c.CastingId
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR c.PlantId IS NULL OR FIND_IN_SET(c.PlantId, PlantId) > 0) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR c.CastingName = CastingName) AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
      AND (IFNULL(IsAllLoad, 0) = 1 OR c.IsActive = 1)
      AND (IFNULL(AssemblyNotFetch, 0) = 0 OR NOT EXISTS (SELECT 1 FROM CastingComponent cc WHERE cc.CastingId = c.CastingId))
      AND (IFNULL(IsForging, 0) = 0 OR m.MetalType = 'Forging')
      AND (IFNULL(ProcessId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR rc.ProcessId = ProcessId)
      AND (IFNULL(MachineId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR EXISTS (SELECT 1 FROM Equipment e JOIN DepartmentMaster d ON CAST(d.SysDepartmentId AS CHAR) = e.SysDepartmentId JOIN ProcessMaster pm ON pm.DepartmentId = d.DepartmentId
                                                  WHERE e.EquipmentId = MachineId AND pm.ProcessId = rc.ProcessId))
    ORDER BY c.CastingCode;
    SELECT DISTINCT rc.CastingId, rc.ProcessId, pm.ProcessName, rc.Sequence
    FROM CastingMaster c LEFT JOIN MetalMaster m ON m.MetalId = c.MetalId JOIN CastingRouteCard rc ON rc.CastingId = c.CastingId JOIN ProcessMaster pm ON pm.ProcessId = rc.ProcessId
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR c.PlantId IS NULL OR FIND_IN_SET(c.PlantId, PlantId) > 0) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR c.CastingName = CastingName) AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
      AND (IFNULL(IsAllLoad, 0) = 1 OR c.IsActive = 1)
      AND (IFNULL(AssemblyNotFetch, 0) = 0 OR NOT EXISTS (SELECT 1 FROM CastingComponent cc WHERE cc.CastingId = c.CastingId))
      AND (IFNULL(IsForging, 0) = 0 OR m.MetalType = 'Forging')
      AND (IFNULL(ProcessId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR rc.ProcessId = ProcessId)
    ORDER BY rc.CastingId, rc.Sequence;
END //

DROP PROCEDURE IF EXISTS GetCastingWithPatternDetail //
CREATE PROCEDURE GetCastingWithPatternDetail(IN EntityId INT, IN CastingId CHAR(36), IN MetalId INT)
BEGIN
    SELECT c.CastingId, c.CastingCode, c.CastingName, c.PatternId, p.PatternCode, p.DieCode, p.CavityCount AS NoofCavities, IFNULL(cm.MetalId, c.MetalId) AS MetalId,
           IFNULL(NULLIF(cm.GrossWeight, 0), c.GrossWeight) AS GrossWeight, IFNULL(NULLIF(cm.FettlingWeight, 0), c.NetWeight) AS CastingNetWeight, IFNULL(cm.DrawingNo, c.DrawingNo) AS DrawingNo
    FROM CastingMaster c LEFT JOIN PatternMaster p ON p.PatternId = c.PatternId LEFT JOIN CastingMetalMapping cm ON cm.CastingId = c.CastingId AND cm.MetalId = MetalId
    WHERE c.CastingId = CastingId AND c.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS GetRouteCardWiseCasting //
CREATE PROCEDURE GetRouteCardWiseCasting(IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN MenuId BIGINT, IN EntityId BIGINT, IN PlantId VARCHAR(500))
BEGIN
    SELECT DISTINCT c.CastingId, c.CastingName, c.CastingCode, CONCAT(c.CastingName, ' - ', IFNULL(c.CastingCode, '')) AS castingNameCode, CAST(IFNULL((SELECT SUM(s.Qty) FROM CastingStock s WHERE s.CastingId = c.CastingId), 0) AS SIGNED) AS Stock
    FROM CastingMaster c JOIN CastingRouteCard rc ON rc.CastingId = c.CastingId
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0 AND c.IsActive = 1 AND (IFNULL(PlantId, '') = '' OR c.PlantId IS NULL OR FIND_IN_SET(c.PlantId, PlantId) > 0) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR c.CastingName = CastingName)
    ORDER BY c.CastingName, c.CastingCode;
END //

DROP PROCEDURE IF EXISTS GetCastingWiseMetal //
CREATE PROCEDURE GetCastingWiseMetal(IN CastingId CHAR(36), IN EntityId BIGINT, IN PlantId VARCHAR(500))
BEGIN
    SELECT CAST(m.MetalId AS SIGNED) AS MetalId, m.MetalName FROM MetalMaster m
    WHERE m.MetalId IN (SELECT cm.MetalId FROM CastingMetalMapping cm WHERE cm.CastingId = CastingId UNION SELECT c.MetalId FROM CastingMaster c WHERE c.CastingId = CastingId)
    ORDER BY m.MetalName;
END //

DROP PROCEDURE IF EXISTS GetCastingWisePartDetail //
CREATE PROCEDURE GetCastingWisePartDetail(IN CastingId CHAR(36), IN MetalId BIGINT, IN MenuId BIGINT)
BEGIN
    SELECT c.CastingId, c.CastingName, c.CastingCode, CAST(IFNULL(NULLIF(cm.FettlingWeight, 0), c.NetWeight) AS DOUBLE) AS CastingNetWeight, CAST(IFNULL(NULLIF(cm.GrossWeight, 0), c.GrossWeight) AS DOUBLE) AS GrossWeight,
           CAST(IFNULL(cm.AfterMachiningWeight, 0) AS DOUBLE) AS AfterMachiningWeight, CAST(IFNULL(cm.RoughMachiningWeight, 0) AS DOUBLE) AS RoughMachiningWeight,
           CAST(IFNULL(NULLIF(cm.FettlingWeight, 0), c.NetWeight) AS DOUBLE) AS Weight, IFNULL(cm.DrawingNo, c.DrawingNo) AS DrawingNo, 1 AS IsSelected, CAST(cc.Quantity AS SIGNED) AS Stock
    FROM CastingComponent cc JOIN CastingMaster c ON c.CastingId = cc.PartId LEFT JOIN CastingMetalMapping cm ON cm.CastingId = c.CastingId AND cm.MetalId = MetalId
    WHERE cc.CastingId = CastingId ORDER BY c.CastingCode;
END //

DROP PROCEDURE IF EXISTS GetCastingWiseWeightDetail //
CREATE PROCEDURE GetCastingWiseWeightDetail(IN CastingId CHAR(36), IN MetalId BIGINT)
BEGIN
    SELECT c.CastingId, c.CastingName, c.CastingCode, CAST(IFNULL(NULLIF(cm.FettlingWeight, 0), c.NetWeight) AS DOUBLE) AS CastingNetWeight, CAST(IFNULL(NULLIF(cm.GrossWeight, 0), c.GrossWeight) AS DOUBLE) AS GrossWeight,
           CAST(IFNULL(cm.AfterMachiningWeight, 0) AS DOUBLE) AS AfterMachiningWeight, CAST(IFNULL(cm.RoughMachiningWeight, 0) AS DOUBLE) AS RoughMachiningWeight,
           CAST(IFNULL(NULLIF(cm.FettlingWeight, 0), c.NetWeight) AS DOUBLE) AS Weight, IFNULL(cm.DrawingNo, c.DrawingNo) AS DrawingNo
    FROM CastingMaster c LEFT JOIN CastingMetalMapping cm ON cm.CastingId = c.CastingId AND cm.MetalId = MetalId
    WHERE c.CastingId = CastingId;
END //

DROP PROCEDURE IF EXISTS GetMachineShopCasting //
CREATE PROCEDURE GetMachineShopCasting(IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN MachineId CHAR(36), IN ProcessId CHAR(36), IN EntityId BIGINT, IN PlantId VARCHAR(500))
BEGIN
    SELECT c.CastingId, c.CastingName, c.CastingCode, CONCAT(c.CastingName, ' - ', IFNULL(c.CastingCode, '')) AS castingNameCode, CAST(SUM(s.Qty) AS SIGNED) AS Stock
    FROM CastingStock s JOIN CastingMaster c ON c.CastingId = s.CastingId
    WHERE s.EntityId = EntityId AND (IFNULL(ProcessId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR s.ProcessId = ProcessId) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId) AND (IFNULL(CastingName, '') = '' OR c.CastingName = CastingName)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(s.PlantId, PlantId) > 0)
    GROUP BY c.CastingId, c.CastingName, c.CastingCode HAVING SUM(s.Qty) > 0
    ORDER BY c.CastingName, c.CastingCode;
END //

DROP PROCEDURE IF EXISTS GetCastingForDispatch //
CREATE PROCEDURE GetCastingForDispatch(IN CastingName VARCHAR(200), IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT c.CastingId, c.CastingName, c.CastingCode, CONCAT(c.CastingName, ' - ', IFNULL(c.CastingCode, '')) AS castingNameCode, CAST(SUM(s.Qty) AS SIGNED) AS Stock
    FROM CastingStock s JOIN CastingMaster c ON c.CastingId = s.CastingId
    WHERE s.EntityId = EntityId AND s.Stage = 'FG' AND (IFNULL(CastingName, '') = '' OR c.CastingName = CastingName) AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(s.PlantId, PlantId) > 0)
    GROUP BY c.CastingId, c.CastingName, c.CastingCode HAVING SUM(s.Qty) > 0
    ORDER BY c.CastingName, c.CastingCode;
END //

DROP PROCEDURE IF EXISTS FatchCasting //
CREATE PROCEDURE FatchCasting(IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT c.CastingId, c.CastingName, c.CastingCode, CONCAT(c.CastingName, ' - ', IFNULL(c.CastingCode, '')) AS castingNameCode, CAST(IFNULL((SELECT SUM(s.Qty) FROM CastingStock s WHERE s.CastingId = c.CastingId), 0) AS SIGNED) AS Stock
    FROM CastingMaster c
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0 AND c.IsActive = 1 AND (IFNULL(PlantId, '') = '' OR c.PlantId IS NULL OR FIND_IN_SET(c.PlantId, PlantId) > 0) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId) AND (IFNULL(CastingName, '') = '' OR c.CastingName = CastingName)
    ORDER BY c.CastingName, c.CastingCode;
END //

DROP PROCEDURE IF EXISTS FetchCastingStock //
CREATE PROCEDURE FetchCastingStock(IN CastingId CHAR(36))
BEGIN
    SELECT CAST(IFNULL(SUM(s.Qty), 0) AS SIGNED) AS Stock FROM CastingStock s WHERE s.CastingId = CastingId;
END //

DROP PROCEDURE IF EXISTS FetchCastingFromMetal //
CREATE PROCEDURE FetchCastingFromMetal(IN CastingName VARCHAR(200), IN MetalId BIGINT, IN EntityId BIGINT, IN PlantId VARCHAR(500))
BEGIN
    SELECT c.CastingId, c.CastingName, c.CastingCode, CONCAT(c.CastingName, ' - ', IFNULL(c.CastingCode, '')) AS castingNameCode, CAST(IFNULL((SELECT SUM(s.Qty) FROM CastingStock s WHERE s.CastingId = c.CastingId), 0) AS SIGNED) AS Stock
    FROM CastingMaster c
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0 AND c.IsActive = 1 AND (IFNULL(PlantId, '') = '' OR c.PlantId IS NULL OR FIND_IN_SET(c.PlantId, PlantId) > 0) AND (IFNULL(CastingName, '') = '' OR c.CastingName = CastingName)
      AND (IFNULL(MetalId, 0) = 0 OR c.MetalId = MetalId OR EXISTS (SELECT 1 FROM CastingMetalMapping cm WHERE cm.CastingId = c.CastingId AND cm.MetalId = MetalId))
    ORDER BY c.CastingName, c.CastingCode;
END //

DROP PROCEDURE IF EXISTS GetCastings //
CREATE PROCEDURE GetCastings(IN EntityId BIGINT)
BEGIN
    SELECT c.CastingId, c.CastingName, c.CastingCode, p.PatternCode, c.OtherName
    FROM CastingMaster c LEFT JOIN PatternMaster p ON p.PatternId = c.PatternId WHERE c.EntityId = EntityId AND c.IsDeleted = 0 ORDER BY c.CastingCode;
    SELECT cm.CastingId, m.MetalName, CAST(cm.GrossWeight AS DOUBLE) AS GrossWeight, CAST(cm.FettlingWeight AS DOUBLE) AS NetWeight, CAST(cm.InvoiceWeight AS DOUBLE) AS InvoiceWeight,
           CAST(cm.RoughMachiningWeight AS DOUBLE) AS RoughMachiningWeight, CAST(cm.AfterMachiningWeight AS DOUBLE) AS AfterMachiningWeight, cm.DrawingNo AS CastingDwgNo,
           cm.RoughMachineDrawing, cm.FullMachineDrawing, cm.SafetyStock
    FROM CastingMetalMapping cm JOIN CastingMaster c ON c.CastingId = cm.CastingId JOIN MetalMaster m ON m.MetalId = cm.MetalId
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0 ORDER BY c.CastingCode, m.MetalName;
END //

DROP PROCEDURE IF EXISTS ValidatePatternCode //
CREATE PROCEDURE ValidatePatternCode(IN EntityId BIGINT, IN PatternCode VARCHAR(100))
BEGIN
    SELECT p.PatternId FROM PatternMaster p WHERE p.EntityId = EntityId AND p.PatternCode = PatternCode LIMIT 1;
END //

DROP PROCEDURE IF EXISTS BulkInsertCastingMetals //
CREATE PROCEDURE BulkInsertCastingMetals(IN Castings LONGTEXT, IN Metals LONGTEXT)
BEGIN
    DECLARE EXIT HANDLER FOR SQLEXCEPTION
    BEGIN
        GET DIAGNOSTICS CONDITION 1 @m9_msg = MESSAGE_TEXT;
        ROLLBACK;
        SELECT 0 AS IsSuccess, @m9_msg AS ErrorMessage;
    END;
    START TRANSACTION;
    INSERT INTO CastingMaster (CastingId, CastingCode, CastingName, OtherName, PatternId, MetalId, EntityId)
    SELECT j.CastingId, j.CastingCode, j.CastingName, NULLIF(j.OtherName, ''), NULLIF(j.DieId, ''),
           (SELECT MIN(m.MetalId) FROM JSON_TABLE(Metals, '$[*]' COLUMNS (CastingId CHAR(36) PATH '$.CastingId', MetalId INT PATH '$.MetalId')) m WHERE m.CastingId = j.CastingId), j.EntityId
    FROM JSON_TABLE(Castings, '$[*]' COLUMNS (EntityId INT PATH '$.EntityId', CastingId CHAR(36) PATH '$.CastingId', CastingName VARCHAR(200) PATH '$.CastingName',
        CastingCode VARCHAR(50) PATH '$.CastingCode', DieId CHAR(36) PATH '$.DieId', OtherName VARCHAR(200) PATH '$.OtherName')) j;
    INSERT INTO CastingMetalMapping (CastingId, MetalId, GrossWeight, FettlingWeight, InvoiceWeight, RoughMachiningWeight, AfterMachiningWeight, DrawingNo, RoughMachineDrawing, FullMachineDrawing, SafetyStock)
    SELECT j.CastingId, j.MetalId, IFNULL(j.GrossWeight, 0), IFNULL(j.FettlingWeight, 0), IFNULL(j.InvoiceWeight, 0), IFNULL(j.RoughMachiningWeight, 0), IFNULL(j.AfterMachiningWeight, 0),
           j.DrawingNo, j.RoughMachineDrawing, j.FullMachineDrawing, IFNULL(j.SafetyStock, 0)
    FROM JSON_TABLE(Metals, '$[*]' COLUMNS (CastingId CHAR(36) PATH '$.CastingId', MetalId INT PATH '$.MetalId', GrossWeight DECIMAL(18,3) PATH '$.GrossWeight',
        FettlingWeight DECIMAL(18,3) PATH '$.FettlingWeight', InvoiceWeight DECIMAL(18,3) PATH '$.InvoiceWeight', RoughMachiningWeight DECIMAL(18,3) PATH '$.RoughMachiningWeight',
        AfterMachiningWeight DECIMAL(18,3) PATH '$.AfterMachiningWeight', DrawingNo VARCHAR(100) PATH '$.DrawingNo', RoughMachineDrawing VARCHAR(200) PATH '$.RoughMachineDrawing',
        FullMachineDrawing VARCHAR(200) PATH '$.FullMachineDrawing', SafetyStock BIGINT PATH '$.SafetyStock')) j;
    UPDATE CastingMaster c JOIN CastingMetalMapping cm ON cm.CastingId = c.CastingId AND cm.MetalId = c.MetalId
    SET c.GrossWeight = cm.GrossWeight, c.NetWeight = cm.FettlingWeight, c.DrawingNo = cm.DrawingNo
    WHERE c.CastingId IN (SELECT j.CastingId FROM JSON_TABLE(Castings, '$[*]' COLUMNS (CastingId CHAR(36) PATH '$.CastingId')) j);
    COMMIT;
    SELECT 1 AS IsSuccess, '' AS ErrorMessage;
END //

DROP PROCEDURE IF EXISTS FetchConvertPartCodeFromCastingMetalProcess //
CREATE PROCEDURE FetchConvertPartCodeFromCastingMetalProcess(IN CastingId CHAR(36), IN MetalId BIGINT, IN ProcessId CHAR(36))
BEGIN
    SELECT p.CastingId, p.CastingCode FROM CastingComponent cc JOIN CastingMaster p ON p.CastingId = cc.PartId
    WHERE cc.CastingId = CastingId AND EXISTS (SELECT 1 FROM CastingRouteCard rc WHERE rc.CastingId = CastingId AND rc.ProcessId = ProcessId)
    ORDER BY p.CastingCode;
END //

DROP PROCEDURE IF EXISTS GetCastingMetalDetails //
CREATE PROCEDURE GetCastingMetalDetails(IN CastingId CHAR(36))
BEGIN
    SELECT c.CastingId, c.CastingName, c.CastingCode, c.OtherName, c.PatternId, p.PatternCode
    FROM CastingMaster c LEFT JOIN PatternMaster p ON p.PatternId = c.PatternId WHERE c.CastingId = CastingId;
    SELECT cm.CastingId, CAST(cm.MetalId AS SIGNED) AS MetalId, m.MetalName, CAST(cm.FettlingWeight AS DOUBLE) AS CastingNetWeight, CAST(cm.GrossWeight AS DOUBLE) AS GrossWeight,
           CAST(cm.AfterMachiningWeight AS DOUBLE) AS AfterMachiningWeight, CAST(cm.RoughMachiningWeight AS DOUBLE) AS RoughMachiningWeight, cm.RoughMachineDrawing, cm.FullMachineDrawing,
           cm.Yield AS Yeild, cm.SafetyStock, cm.DrawingNo AS CastingDwgNo
    FROM CastingMetalMapping cm JOIN MetalMaster m ON m.MetalId = cm.MetalId WHERE cm.CastingId = CastingId ORDER BY m.MetalName;
    SELECT ci.FilePath FROM CastingImage ci WHERE ci.CastingId = CastingId ORDER BY ci.ImageId;
END //

DROP PROCEDURE IF EXISTS UploadCastingFile //
CREATE PROCEDURE UploadCastingFile(IN CastingId CHAR(36), IN FileName VARCHAR(260), IN FilePath VARCHAR(500))
BEGIN
    INSERT INTO CastingImage (CastingId, FileName, FilePath) VALUES (CastingId, IFNULL(FileName, FilePath), FilePath);
END //

DROP PROCEDURE IF EXISTS GetCastingCodeOfCore //
CREATE PROCEDURE GetCastingCodeOfCore(IN Parameter INT, IN CastingId CHAR(36), IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    IF Parameter = 6 THEN
        SELECT cs.CoreId AS CoreBoxID, cs.CoreName AS CoreBoxName, IF(cs.UsedForProduction = 1, 'True', 'False') AS UsedFor
        FROM CoreStock cs WHERE cs.CastingId = CastingId AND cs.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cs.PlantId, PlantId) > 0)
        ORDER BY cs.CoreName;
    ELSE
        SELECT DISTINCT c.CastingId, c.CastingCode, c.CastingName FROM CastingMaster c JOIN CoreStock cs ON cs.CastingId = c.CastingId
        WHERE c.EntityId = EntityId AND c.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cs.PlantId, PlantId) > 0)
        ORDER BY c.CastingName, c.CastingCode;
    END IF;
END //

DROP PROCEDURE IF EXISTS GetCastingForRegister //
CREATE PROCEDURE GetCastingForRegister(IN IsExport TINYINT(1), IN EntityId INT, IN PlantId VARCHAR(500), IN ByCode TINYINT(1))
BEGIN
    SELECT DISTINCT IF(ByCode, c.CastingCode, c.CastingName) AS Name, CAST(c.CastingId AS CHAR) AS Id, c.CastingCode AS Code
    FROM DispatchMaster d JOIN DispatchTrans t ON t.DispatchID = d.DispatchID JOIN CastingMaster c ON c.CastingId = t.CastingId
    WHERE d.EntityId = EntityId AND d.IsDeleted = 0 AND d.IsExport = IFNULL(IsExport, 0) AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(d.PlantId, PlantId) > 0)
    ORDER BY Name;
END //

DROP PROCEDURE IF EXISTS GetCastingFromSupplierId //
CREATE PROCEDURE GetCastingFromSupplierId(IN SupplierId CHAR(36), IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT DISTINCT c.CastingId, c.CastingCode, c.CastingName FROM JobOutChallan j JOIN CastingMaster c ON c.CastingId = j.CastingId
    WHERE j.SupplierId = SupplierId AND j.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(j.PlantId, PlantId) > 0)
    ORDER BY c.CastingName;
END //

DROP PROCEDURE IF EXISTS FetchCastingCodeCastingNameTypeWise //
CREATE PROCEDURE FetchCastingCodeCastingNameTypeWise(IN CastingId CHAR(36), IN EntityId INT, IN PlantId VARCHAR(500), IN MetalId INT, IN CastingName VARCHAR(200), IN DieId CHAR(36), IN IsAllLoad INT, IN IsForging INT, IN AssemblyOrCasting INT)
BEGIN
    SELECT c.CastingCode, c.CastingName, c.CastingId
    FROM CastingMaster c LEFT JOIN MetalMaster m ON m.MetalId = c.MetalId
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR c.PlantId IS NULL OR FIND_IN_SET(c.PlantId, PlantId) > 0) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId) AND (IFNULL(CastingName, '') = '' OR c.CastingName = CastingName)
      AND (IFNULL(MetalId, 0) = 0 OR c.MetalId = MetalId) AND (IFNULL(DieId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.PatternId = DieId) AND (IFNULL(IsAllLoad, 0) = 1 OR c.IsActive = 1)
      AND (IFNULL(IsForging, 0) = 0 OR m.MetalType = 'Forging')
      AND (IFNULL(AssemblyOrCasting, 0) = 0 OR (AssemblyOrCasting = 1) = EXISTS (SELECT 1 FROM CastingComponent cc WHERE cc.CastingId = c.CastingId))
    ORDER BY c.CastingName, c.CastingCode;
END //

DROP PROCEDURE IF EXISTS GetCoreCasting //
CREATE PROCEDURE GetCoreCasting(IN CastingName VARCHAR(200), IN CastingId CHAR(36), IN PatternId CHAR(36), IN EntityId INT, IN PlantId VARCHAR(500), IN ViewPartNo INT, IN IsCoreAvailOnly INT)
BEGIN
    SELECT c.CastingId, c.CastingName, c.CastingCode, IF(IFNULL(ViewPartNo, 1) = 1, CONCAT(c.CastingName, ' - ', IFNULL(c.CastingCode, '')), c.CastingName) AS castingNameCode,
           SUM(cs.Qty) AS CoreStock
    FROM CastingMaster c JOIN CoreStock cs ON cs.CastingId = c.CastingId
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0 AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId) AND (IFNULL(PatternId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cs.PatternId = PatternId) AND (IFNULL(CastingName, '') = '' OR c.CastingName = CastingName)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cs.PlantId, PlantId) > 0)
    GROUP BY c.CastingId, c.CastingName, c.CastingCode
    HAVING IFNULL(IsCoreAvailOnly, 0) = 0 OR SUM(cs.Qty) > 0
    ORDER BY c.CastingName, c.CastingCode;
END //

DROP PROCEDURE IF EXISTS GetDieCodeDieName //
CREATE PROCEDURE GetDieCodeDieName(IN DieName VARCHAR(100), IN DieCode VARCHAR(100), IN DieId CHAR(36), IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT p.PatternId AS DieId, p.DieCode, p.PatternCode AS DieName, p.CavityCount AS NoofCavities FROM PatternMaster p
    WHERE p.EntityId = EntityId AND p.IsActive = 1 AND IFNULL(p.DieCode, '') <> '' AND (IFNULL(DieId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR p.PatternId = DieId)
      AND (IFNULL(DieName, '') = '' OR p.PatternCode = DieName) AND (IFNULL(DieCode, '') = '' OR p.DieCode = DieCode) AND (IFNULL(PlantId, '') = '' OR p.PlantId IS NULL OR FIND_IN_SET(p.PlantId, PlantId) > 0)
    ORDER BY p.DieCode;
END //

DROP PROCEDURE IF EXISTS GetMoldCastingName //
CREATE PROCEDURE GetMoldCastingName(IN EntityId INT, IN ViewPartNo INT)
BEGIN
    SELECT c.CastingId, c.CastingName, c.CastingCode, IF(IFNULL(ViewPartNo, 1) = 1, CONCAT(c.CastingName, ' - ', IFNULL(c.CastingCode, '')), c.CastingName) AS castingNameCode, SUM(ms.Qty) AS MoldStock
    FROM MoldStock ms JOIN CastingMaster c ON c.CastingId = ms.CastingId
    WHERE ms.EntityId = EntityId GROUP BY c.CastingId, c.CastingName, c.CastingCode HAVING SUM(ms.Qty) > 0 ORDER BY c.CastingName;
END //

DROP PROCEDURE IF EXISTS GetContractNameAllDistinct //
CREATE PROCEDURE GetContractNameAllDistinct(IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT DISTINCT k.ContractId, k.ContractNo AS ContractName FROM ContractMaster k
    WHERE k.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR k.PlantId IS NULL OR FIND_IN_SET(k.PlantId, PlantId) > 0) ORDER BY k.ContractNo;
END //

DROP PROCEDURE IF EXISTS GetContractorOperator //
CREATE PROCEDURE GetContractorOperator(IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT e.EmployeeId AS ContractorId, e.EmployeeName AS ContractorName FROM EmployeeMaster e
    WHERE e.EntityId = EntityId AND e.IsContractor = 1 AND e.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR e.PlantId IS NULL OR FIND_IN_SET(e.PlantId, PlantId) > 0)
    ORDER BY e.EmployeeName;
END //

DROP PROCEDURE IF EXISTS ContractDetailsForEdit //
CREATE PROCEDURE ContractDetailsForEdit(IN ContractMasterId VARCHAR(36))
BEGIN
    SELECT k.ContractId, k.ContractNo, k.ContractDate, k.CustomerId, k.ValidFrom, k.ValidTo FROM ContractMaster k WHERE CAST(k.ContractId AS CHAR) = ContractMasterId;
    SELECT t.ContractTransId, t.ContractId, t.CastingId, c.CastingCode, c.CastingName, t.Rate FROM ContractTrans t LEFT JOIN CastingMaster c ON c.CastingId = t.CastingId
    WHERE CAST(t.ContractId AS CHAR) = ContractMasterId ORDER BY c.CastingCode;
END //

-- The assembly a part belongs to

DROP PROCEDURE IF EXISTS CheckPartAndReturnPart //
CREATE PROCEDURE CheckPartAndReturnPart(IN CastingId CHAR(36))
BEGIN
    SELECT cc.CastingId FROM CastingComponent cc WHERE cc.PartId = CastingId LIMIT 1;
END //

-- Production process: castings moving from process to process, heat by heat, with what the moves consume.

-- Moves Qty castings out of the stock row StockId into the same heat's stock at ToProcessId (as ToCastingId when given).
DROP PROCEDURE IF EXISTS MoveCastingStockToProcess //
CREATE PROCEDURE MoveCastingStockToProcess(IN StockId BIGINT, IN ToProcessId CHAR(36), IN ToCastingId CHAR(36), IN Qty DECIMAL(18,3))
BEGIN
    DECLARE vTarget BIGINT DEFAULT NULL;
    UPDATE CastingStock s SET s.Qty = s.Qty - Qty WHERE s.CastingStockId = StockId;
    SELECT t.CastingStockId INTO vTarget FROM CastingStock s JOIN CastingStock t
        ON t.CastingId = IFNULL(NULLIF(ToCastingId, '00000000-0000-0000-0000-000000000000'), s.CastingId) AND t.ProcessId = ToProcessId AND t.EntityId = s.EntityId
       AND IFNULL(t.PlantId, 0) = IFNULL(s.PlantId, 0) AND IFNULL(t.HeatNo, '') = IFNULL(s.HeatNo, '') AND IFNULL(t.HeatCode, '') = IFNULL(s.HeatCode, '')
    WHERE s.CastingStockId = StockId LIMIT 1;
    IF vTarget IS NULL THEN
        INSERT INTO CastingStock (CastingId, HeatNo, HeatCode, Stage, Qty, EntityId, PlantId, ProductionDate, ProcessId)
        SELECT IFNULL(NULLIF(ToCastingId, '00000000-0000-0000-0000-000000000000'), s.CastingId), s.HeatNo, s.HeatCode, 'Process', Qty, s.EntityId, s.PlantId, s.ProductionDate, ToProcessId
        FROM CastingStock s WHERE s.CastingStockId = StockId;
    ELSE
        UPDATE CastingStock t SET t.Qty = t.Qty + Qty WHERE t.CastingStockId = vTarget;
    END IF;
END //

-- Items an entry (ReferenceId) consumed, batch by batch: stored against the entry and taken out of the batch stock.
DROP PROCEDURE IF EXISTS SaveProcessConsumption //
CREATE PROCEDURE SaveProcessConsumption(IN ReferenceId CHAR(36), IN BatchRows LONGTEXT, IN EntityId INT, IN PlantId INT)
BEGIN
    DROP TEMPORARY TABLE IF EXISTS m9b_consumption;
    CREATE TEMPORARY TABLE m9b_consumption AS
    SELECT j.RawBatchId, IFNULL(NULLIF(j.PurchaseItemId, ''), j.LineItemId) AS PurchaseItemId, IFNULL(NULLIF(j.ConsumptionQty, 0), j.TransactionQty) AS Qty
    FROM JSON_TABLE(IFNULL(BatchRows, '[]'), '$[*]' COLUMNS (RawBatchId INT PATH '$.RawBatchId', PurchaseItemId VARCHAR(36) PATH '$.PurchaseItemId',
        LineItemId VARCHAR(36) PATH '$.PurchaseitemID', ConsumptionQty DOUBLE PATH '$.ConsumptionQty', TransactionQty DOUBLE PATH '$.TransactionQty')) j
    WHERE IFNULL(j.RawBatchId, 0) > 0 AND IFNULL(NULLIF(j.ConsumptionQty, 0), j.TransactionQty) > 0;
    INSERT INTO ConsumptionBatchDetail (ConsumptionBatchId, ReferenceId, RawBatchId, PurchaseItemId, EntityId, PlantId, ConsumptionQty)
    SELECT UUID(), ReferenceId, c.RawBatchId, c.PurchaseItemId, EntityId, NULLIF(PlantId, 0), c.Qty FROM m9b_consumption c;
    UPDATE ItemBatchStock b JOIN (SELECT c.RawBatchId, SUM(c.Qty) AS Qty FROM m9b_consumption c GROUP BY c.RawBatchId) c ON c.RawBatchId = b.RawBatchId
    SET b.BatchStock = b.BatchStock - c.Qty;
    DROP TEMPORARY TABLE IF EXISTS m9b_consumption;
END //

-- Gives back what an entry consumed and forgets it (before an update stores the new consumption).
DROP PROCEDURE IF EXISTS ReverseProcessConsumption //
CREATE PROCEDURE ReverseProcessConsumption(IN ReferenceId CHAR(36))
BEGIN
    UPDATE ItemBatchStock b JOIN (SELECT c.RawBatchId, SUM(c.ConsumptionQty) AS Qty FROM ConsumptionBatchDetail c WHERE c.ReferenceId = ReferenceId GROUP BY c.RawBatchId) c
        ON c.RawBatchId = b.RawBatchId
    SET b.BatchStock = b.BatchStock + c.Qty;
    DELETE FROM ConsumptionBatchDetail WHERE ConsumptionBatchDetail.ReferenceId = ReferenceId;
END //

-- The delays (hours and minutes by reason) booked against an entry, counted from its start.
DROP PROCEDURE IF EXISTS SaveProcessDelays //
CREATE PROCEDURE SaveProcessDelays(IN PerformId CHAR(36), IN TimeRows LONGTEXT, IN FromTime DATETIME, IN EntityId INT, IN PlantId INT)
BEGIN
    DELETE FROM MSProcessDelay WHERE MSProcessDelay.MSProcessPerformID = PerformId;
    INSERT INTO MSProcessDelay (MSProcessPerformID, ReasonId, FromTime, ToTime, EntityId, PlantId)
    SELECT PerformId, NULLIF(j.ReasonId, 0), FromTime, FromTime + INTERVAL (IFNULL(j.TimeInHr, 0) * 60 + IFNULL(j.TimeInMin, 0)) MINUTE, EntityId, NULLIF(PlantId, 0)
    FROM JSON_TABLE(IFNULL(TimeRows, '[]'), '$[*]' COLUMNS (TimeInHr INT PATH '$.TimeInHr', TimeInMin INT PATH '$.TimeInMin', ReasonId BIGINT PATH '$.ReasonId')) j
    WHERE IFNULL(j.TimeInHr, 0) * 60 + IFNULL(j.TimeInMin, 0) > 0;
END //

-- How many castings of the casting stand at the previous process.
DROP PROCEDURE IF EXISTS GetPrevProcessWiseStockCount //
CREATE PROCEDURE GetPrevProcessWiseStockCount(IN CastingId CHAR(36), IN MetalId BIGINT, IN PrevProcess CHAR(36))
BEGIN
    SELECT PrevProcess AS ProcessID, pm.ProcessName, CAST(IFNULL(SUM(s.Qty), 0) AS SIGNED) AS ProcessStock,
           CAST(IFNULL((SELECT SUM(t.Qty) FROM CastingStock t WHERE t.CastingId = CastingId), 0) AS SIGNED) AS TotalStock
    FROM ProcessMaster pm LEFT JOIN CastingStock s ON s.ProcessId = pm.ProcessId AND s.CastingId = CastingId
    WHERE pm.ProcessId = PrevProcess
    GROUP BY pm.ProcessName;
END //

-- Heat-wise stock at the earlier processes, oldest first (newest first with InvMethod 2), with the transfer quantity spread over it.
DROP PROCEDURE IF EXISTS GetHeatWiseEntryByProcess //
CREATE PROCEDURE GetHeatWiseEntryByProcess(IN CastingId CHAR(36), IN MetalID BIGINT, IN ProcessId CHAR(36), IN PrevProcessIDs VARCHAR(4000), IN TransferQty BIGINT,
    IN IsCastCodeEnable TINYINT(1), IN InvMethod INT, IN OrderWisePouring TINYINT(1), IN IsCastingDim INT, IN CustomerOrderId CHAR(36), IN EntityID INT, IN PlantID VARCHAR(500))
BEGIN
    SELECT x.batchID, x.batchno, x.ProcessName, x.MetalName, CAST(x.Stock AS CHAR) AS BatchStock, CAST(x.CastingStockId AS CHAR) AS stockbatchid,
           x.HeatCode, x.ProductionDate, CAST(x.Stock * x.NetWeight AS CHAR) AS BatchWeight, x.ProcessID, CAST(x.Stock AS SIGNED) AS OldBatchStock, 0 AS HeatCodeId,
           CAST(LEAST(x.Stock, GREATEST(TransferQty - x.Prior, 0)) AS CHAR) AS TransferStock, CAST(LEAST(x.Stock, GREATEST(TransferQty - x.Prior, 0)) AS SIGNED) AS TransferQty
    FROM (SELECT s.CastingStockId, IFNULL(b.BatchId, 0) AS batchID, IFNULL(b.BatchNo, s.HeatNo) AS batchno, pm.ProcessName, mm.MetalName, s.Qty AS Stock,
                 IF(IsCastCodeEnable, s.HeatCode, NULL) AS HeatCode, DATE_FORMAT(IFNULL(s.ProductionDate, b.ProductionDate), '%d-%m-%Y') AS ProductionDate, IFNULL(c.NetWeight, 0) AS NetWeight,
                 s.ProcessId AS ProcessID,
                 IFNULL(SUM(s.Qty) OVER (ORDER BY IF(InvMethod = 2, -UNIX_TIMESTAMP(IFNULL(s.ProductionDate, NOW())), UNIX_TIMESTAMP(IFNULL(s.ProductionDate, NOW()))), s.CastingStockId
                     ROWS BETWEEN UNBOUNDED PRECEDING AND 1 PRECEDING), 0) AS Prior,
                 IFNULL(s.ProductionDate, NOW()) AS SortDate
          FROM CastingStock s JOIN CastingMaster c ON c.CastingId = s.CastingId
          LEFT JOIN ProductionBatch b ON b.HeatNo = s.HeatNo AND b.EntityId = s.EntityId
          LEFT JOIN ProcessMaster pm ON pm.ProcessId = s.ProcessId
          LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(NULLIF(MetalID, 0), c.MetalId)
          WHERE s.CastingId = CastingId AND s.EntityId = EntityID AND s.Qty > 0
            AND (IFNULL(PrevProcessIDs, '') = '' OR FIND_IN_SET(s.ProcessId, PrevProcessIDs) > 0)
            AND (IFNULL(PlantID, '') = '' OR FIND_IN_SET(s.PlantId, PlantID) > 0)) x
    ORDER BY IF(InvMethod = 2, -UNIX_TIMESTAMP(x.SortDate), UNIX_TIMESTAMP(x.SortDate)), x.CastingStockId;
END //

-- An in-house process entry: one perform row per stock row moved, the castings moved from their stock row into the
-- process (as the converted part when given), the delays and what was consumed.
DROP PROCEDURE IF EXISTS InsertInhouseProcessPerform //
CREATE PROCEDURE InsertInhouseProcessPerform(IN MenuId BIGINT, IN PartId CHAR(36), IN PrevProcess CHAR(36), IN ProcessId CHAR(36), IN CastingID CHAR(36), IN MetalID BIGINT,
    IN TransferQty BIGINT, IN ProcessTransferDate VARCHAR(30), IN ProcessTransferEndDate VARCHAR(30), IN StartTime VARCHAR(30), IN EndTime VARCHAR(30), IN Weight DOUBLE,
    IN ContractorID BIGINT, IN UserID BIGINT, IN EntityID BIGINT, IN MachineId CHAR(36), IN ConvertPartID CHAR(36), IN ProcessFrom CHAR(36), IN ShiftId BIGINT,
    IN Toollifeflg TINYINT(1), IN DieID CHAR(36), IN NoOfShots BIGINT, IN TargetQty INT, IN PageName VARCHAR(100), IN PlantId INT, IN ProcessRemarks VARCHAR(500),
    IN BatchRows LONGTEXT, IN TimeRows LONGTEXT, IN ConsumptionRows LONGTEXT, IN OrderWisePouring TINYINT(1), IN IsConsumptionMethod TINYINT(1), IN IsInwardBatchWise TINYINT(1),
    IN IsProcessInspection TINYINT(1), IN IsProcessTransferModule TINYINT(1), IN PageType INT, IN IsInspectionSeq INT, IN InspAgainstFinalRej TINYINT(1))
BEGIN
    DECLARE vFirst CHAR(36);
    DECLARE vDate DATETIME DEFAULT IFNULL(STR_TO_DATE(ProcessTransferDate, '%m-%d-%Y %H:%i:%s'), NOW());
    DECLARE vStart DATETIME DEFAULT STR_TO_DATE(StartTime, '%m-%d-%Y %H:%i:%s');
    DECLARE done INT DEFAULT 0;
    DECLARE vStock BIGINT;
    DECLARE vQty DECIMAL(18,3);
    DECLARE cur CURSOR FOR SELECT r.StockId, r.Qty FROM m9b_perform r;
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = 1;
    DROP TEMPORARY TABLE IF EXISTS m9b_perform;
    CREATE TEMPORARY TABLE m9b_perform AS
    SELECT UUID() AS PerformId, IFNULL(j.stockbatchid, j.dgvStockBatchId) AS StockId, IFNULL(j.batchID, j.dgvbatchID) AS BatchId,
           IFNULL(j.TransferQty, j.dgvTransferQty) AS Qty, IFNULL(NULLIF(j.ProcessId, ''), NULLIF(j.dgvFromProcessId, '')) AS FromProcessId
    FROM JSON_TABLE(IFNULL(BatchRows, '[]'), '$[*]' COLUMNS (stockbatchid BIGINT PATH '$.stockbatchid', dgvStockBatchId BIGINT PATH '$.dgvStockBatchId',
        batchID BIGINT PATH '$.batchID', dgvbatchID BIGINT PATH '$.dgvbatchID', TransferQty DECIMAL(18,3) PATH '$.TransferQty', dgvTransferQty DECIMAL(18,3) PATH '$.dgvTransferQty',
        ProcessId VARCHAR(36) PATH '$.ProcessId', dgvFromProcessId VARCHAR(36) PATH '$.dgvFromProcessId')) j
    WHERE IFNULL(j.TransferQty, j.dgvTransferQty) > 0;
    INSERT INTO MSProcessPerform (MSProcessPerformID, ProcessDate, ProcessEndDate, StartTime, EndTime, CastingId, ProcessId, FromProcessId, MetalId, Weight, BatchId, HeatCode,
        Qty, MachineId, ContractorId, ShiftId, TargetQty, Remarks, PageName, EntityId, PlantId, CreatedBy)
    SELECT r.PerformId, vDate, STR_TO_DATE(ProcessTransferEndDate, '%m-%d-%Y %H:%i:%s'), vStart, STR_TO_DATE(EndTime, '%m-%d-%Y %H:%i:%s'),
           IFNULL(NULLIF(ConvertPartID, '00000000-0000-0000-0000-000000000000'), IFNULL(s.CastingId, CastingID)), ProcessId,
           IFNULL(r.FromProcessId, IFNULL(NULLIF(PrevProcess, '00000000-0000-0000-0000-000000000000'), ProcessFrom)), MetalID, Weight, IFNULL(r.BatchId, 0), s.HeatCode,
           r.Qty, NULLIF(MachineId, '00000000-0000-0000-0000-000000000000'), NULLIF(ContractorID, 0), NULLIF(ShiftId, 0), TargetQty, ProcessRemarks, PageName, EntityID, NULLIF(PlantId, 0), UserID
    FROM m9b_perform r LEFT JOIN CastingStock s ON s.CastingStockId = r.StockId;
    OPEN cur;
    moves: LOOP
        FETCH cur INTO vStock, vQty;
        IF done THEN LEAVE moves; END IF;
        CALL MoveCastingStockToProcess(vStock, ProcessId, ConvertPartID, vQty);
    END LOOP;
    CLOSE cur;
    SELECT r.PerformId INTO vFirst FROM m9b_perform r LIMIT 1;
    IF vFirst IS NOT NULL THEN
        CALL SaveProcessDelays(vFirst, TimeRows, IFNULL(vStart, vDate), EntityID, PlantId);
        CALL SaveProcessConsumption(vFirst, ConsumptionRows, EntityID, PlantId);
    END IF;
    DROP TEMPORARY TABLE IF EXISTS m9b_perform;
END //

-- Changes a stored in-house process entry: its times, contractor, machine, shift, target and remark, then its delays and consumption anew.
DROP PROCEDURE IF EXISTS updateInhouseProcessPerform //
CREATE PROCEDURE updateInhouseProcessPerform(IN MenuId BIGINT, IN PartId CHAR(36), IN PrevProcess CHAR(36), IN ProcessId CHAR(36), IN CastingID CHAR(36), IN MetalID BIGINT,
    IN TransferQty BIGINT, IN ProcessTransferDate VARCHAR(30), IN ProcessTransferEndDate VARCHAR(30), IN StartTime VARCHAR(30), IN EndTime VARCHAR(30), IN Weight DOUBLE,
    IN ContractorID BIGINT, IN UserID BIGINT, IN EntityID BIGINT, IN MachineId CHAR(36), IN ConvertPartID CHAR(36), IN ProcessFrom CHAR(36), IN ShiftId BIGINT,
    IN Toollifeflg TINYINT(1), IN DieID CHAR(36), IN NoOfShots BIGINT, IN TargetQty INT, IN PageName VARCHAR(100), IN PlantId INT, IN ProcessRemarks VARCHAR(500),
    IN TimeRows LONGTEXT, IN ConsumptionRows LONGTEXT, IN IsConsumptionMethod TINYINT(1), IN IsInwardBatchWise TINYINT(1), IN ProcessPerformID CHAR(36))
BEGIN
    DECLARE vStart DATETIME DEFAULT STR_TO_DATE(StartTime, '%m-%d-%Y %H:%i:%s');
    UPDATE MSProcessPerform p
    SET p.ProcessDate = IFNULL(STR_TO_DATE(ProcessTransferDate, '%m-%d-%Y %H:%i:%s'), p.ProcessDate), p.ProcessEndDate = STR_TO_DATE(ProcessTransferEndDate, '%m-%d-%Y %H:%i:%s'),
        p.StartTime = vStart, p.EndTime = STR_TO_DATE(EndTime, '%m-%d-%Y %H:%i:%s'), p.ContractorId = NULLIF(ContractorID, 0),
        p.MachineId = NULLIF(MachineId, '00000000-0000-0000-0000-000000000000'), p.ShiftId = NULLIF(ShiftId, 0), p.TargetQty = TargetQty, p.Remarks = ProcessRemarks,
        p.UpdatedBy = UserID, p.UpdatedOn = NOW()
    WHERE p.MSProcessPerformID = ProcessPerformID AND p.IsDeleted = 0;
    IF ROW_COUNT() > 0 THEN
        CALL SaveProcessDelays(ProcessPerformID, TimeRows, IFNULL(vStart, NOW()), EntityID, PlantId);
        CALL ReverseProcessConsumption(ProcessPerformID);
        CALL SaveProcessConsumption(ProcessPerformID, ConsumptionRows, EntityID, PlantId);
    END IF;
END //

-- The casting's route after the given process: the next process of its route card, else of the menu's process.
DROP PROCEDURE IF EXISTS FetchNextPocessName //
CREATE PROCEDURE FetchNextPocessName(IN CastingId CHAR(36), IN MetalId BIGINT, IN ProcessId CHAR(36), IN MenuId BIGINT)
BEGIN
    SELECT n.ProcessId AS ProcessID, pm.ProcessName, n.Sequence
    FROM CastingRouteCard n JOIN ProcessMaster pm ON pm.ProcessId = n.ProcessId
    WHERE n.CastingId = CastingId
      AND n.Sequence > IFNULL((SELECT r.Sequence FROM CastingRouteCard r WHERE r.CastingId = CastingId
                               AND r.ProcessId = IFNULL(NULLIF(ProcessId, '00000000-0000-0000-0000-000000000000'), (SELECT mm.ProcessId FROM MenuMaster mm WHERE mm.MenuId = MenuId)) LIMIT 1), 0)
    ORDER BY n.Sequence LIMIT 1;
END //

-- Stock of the casting at the process.
DROP PROCEDURE IF EXISTS FetchCastingGradeProcessStock //
CREATE PROCEDURE FetchCastingGradeProcessStock(IN CastingId CHAR(36), IN MetalId BIGINT, IN ProcessId CHAR(36))
BEGIN
    SELECT CAST(IFNULL(SUM(s.Qty), 0) AS SIGNED) AS Stock FROM CastingStock s WHERE s.CastingId = CastingId AND s.ProcessId = ProcessId;
END //

-- Castings sent to and back from contractors, by contractor and casting: [0] the totals, [1] day by day (or entry by entry).
DROP PROCEDURE IF EXISTS ContractorwiseCastingStockBreakup //
CREATE PROCEDURE ContractorwiseCastingStockBreakup(IN CastingID CHAR(36), IN CastingName VARCHAR(200), IN CustomerID CHAR(36), IN ContractMasterId CHAR(36), IN ContractorId INT,
    IN StartDate DATETIME, IN EndDate DATETIME, IN EntityID INT, IN PlantId VARCHAR(500), IN IsDayWise TINYINT(1), IN ComponentID CHAR(36))
BEGIN
    DROP TEMPORARY TABLE IF EXISTS m9b_contractor;
    CREATE TEMPORARY TABLE m9b_contractor AS
    SELECT p.ContractorId, e.EmployeeName AS ContractorName, p.CastingId, c.CastingCode, c.CastingName, pm.ProcessName, DATE(p.ProcessDate) AS ProcessDate, p.Qty, p.RejectedQty, p.Weight
    FROM MSProcessPerform p JOIN CastingMaster c ON c.CastingId = p.CastingId
    LEFT JOIN EmployeeMaster e ON e.EmployeeId = p.ContractorId LEFT JOIN ProcessMaster pm ON pm.ProcessId = p.ProcessId
    WHERE p.IsDeleted = 0 AND p.EntityId = EntityID AND IFNULL(p.ContractorId, 0) > 0
      AND (IFNULL(ContractorId, 0) = 0 OR p.ContractorId = ContractorId)
      AND (IFNULL(CastingID, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR p.CastingId = CastingID)
      AND (IFNULL(ComponentID, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR p.CastingId = ComponentID)
      AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CustomerID, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerID)
      AND (StartDate IS NULL OR p.ProcessDate >= DATE(StartDate)) AND (EndDate IS NULL OR p.ProcessDate < DATE(EndDate) + INTERVAL 1 DAY)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(p.PlantId, PlantId) > 0);
    SELECT t.ContractorId, t.ContractorName, t.CastingId, t.CastingCode, t.CastingName, SUM(t.Qty) AS Qty, SUM(t.RejectedQty) AS RejectedQty, SUM(t.Qty - t.RejectedQty) AS OkQty, SUM(t.Weight) AS Weight
    FROM m9b_contractor t GROUP BY t.ContractorId, t.ContractorName, t.CastingId, t.CastingCode, t.CastingName ORDER BY t.ContractorName, t.CastingName;
    SELECT t.ContractorId, t.ContractorName, t.CastingId, t.CastingName, t.ProcessName, IF(IsDayWise, t.ProcessDate, NULL) AS ProcessDate, SUM(t.Qty) AS Qty, SUM(t.RejectedQty) AS RejectedQty
    FROM m9b_contractor t GROUP BY t.ContractorId, t.ContractorName, t.CastingId, t.CastingName, t.ProcessName, IF(IsDayWise, t.ProcessDate, NULL)
    ORDER BY t.ContractorName, t.CastingName, ProcessDate;
    DROP TEMPORARY TABLE IF EXISTS m9b_contractor;
END //

DELIMITER ;
