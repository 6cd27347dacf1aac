DELIMITER //

-- Batches of the item in the plant that hold stock, oldest first; in edit mode also those the
-- production batch took from, with what it took (ExistConsumQty). A plant of 0 means any plant.
DROP PROCEDURE IF EXISTS GetItemwiseBatchwiseStock //
CREATE PROCEDURE GetItemwiseBatchwiseStock(IN PurchaseItemId CHAR(36), IN PageName VARCHAR(100), IN PlantId INT,
    IN IsEditMode INT, IN ProductionBatchId CHAR(36), IN EntityId INT)
BEGIN
    SELECT s.RawBatchId, s.RawBatchNo, s.PurchaseItemId, s.BatchStock, s.UOM,
        0.0e0 AS TransactionQty, 0.0e0 AS ConsumptionQty, 0.0e0 AS ActualQty,
        IF(IsEditMode = 1, IFNULL((SELECT SUM(c.ConsumptionQty) FROM ConsumptionBatchDetail c
            WHERE c.RawBatchId = s.RawBatchId AND c.ReferenceId = ProductionBatchId), 0), 0) AS ExistConsumQty
    FROM ItemBatchStock s
    WHERE s.PurchaseItemId = PurchaseItemId
      AND (PlantId = 0 OR s.PlantId = PlantId)
      AND (EntityId = 0 OR s.EntityId = EntityId)
      AND (s.BatchStock > 0 OR (IsEditMode = 1 AND EXISTS (SELECT 1 FROM ConsumptionBatchDetail e
            WHERE e.RawBatchId = s.RawBatchId AND e.ReferenceId = ProductionBatchId)))
    ORDER BY s.RawBatchId;
END //

-- Core stock per core, summed over the plants.
DROP PROCEDURE IF EXISTS FetchCoreInventoryData //
CREATE PROCEDURE FetchCoreInventoryData(IN PatternId CHAR(36), IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN IncludeZero TINYINT(1),
    IN EntityId INT, IN UsedForProduction TINYINT(1))
BEGIN
    SELECT cs.CoreId, cs.CoreName, c.CastingCode, c.CastingName, SUM(cs.Qty) AS Stock
    FROM CoreStock cs LEFT JOIN CastingMaster c ON c.CastingId = cs.CastingId
    WHERE cs.EntityId = EntityId AND cs.UsedForProduction = UsedForProduction
      AND (IFNULL(PatternId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR cs.PatternId = PatternId)
      AND (IFNULL(CastingId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR cs.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
    GROUP BY cs.CoreId, cs.CoreName, c.CastingCode, c.CastingName
    HAVING IncludeZero = 1 OR SUM(cs.Qty) <> 0
    ORDER BY c.CastingName, cs.CoreName;
END //

-- One core's stock in each plant.
DROP PROCEDURE IF EXISTS FetchCoreInventoryByPlantId //
CREATE PROCEDURE FetchCoreInventoryByPlantId(IN CoreId CHAR(36))
BEGIN
    SELECT cs.CoreId, cs.CoreName, cs.PlantId, cs.Qty AS Stock FROM CoreStock cs WHERE cs.CoreId = CoreId ORDER BY cs.PlantId;
END //

-- Mould stock per pattern and casting.
DROP PROCEDURE IF EXISTS FetchMoldingInventoryData //
CREATE PROCEDURE FetchMoldingInventoryData(IN PatternId CHAR(36), IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN EntityId INT,
    IN PlantId VARCHAR(500), IN ProcessEntryStartFromMolding TINYINT(1))
BEGIN
    SELECT ms.PatternId, ms.CastingId, c.CastingCode, c.CastingName, SUM(ms.Qty) AS Stock
    FROM MoldStock ms LEFT JOIN CastingMaster c ON c.CastingId = ms.CastingId
    WHERE ms.EntityId = EntityId AND ms.ProcessEntryStartFromMolding = ProcessEntryStartFromMolding
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(ms.PlantId, PlantId))
      AND (IFNULL(PatternId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR ms.PatternId = PatternId)
      AND (IFNULL(CastingId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR ms.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
    GROUP BY ms.PatternId, ms.CastingId, c.CastingCode, c.CastingName
    ORDER BY c.CastingName;
END //

-- One pattern's moulds by sand and moulding type.
DROP PROCEDURE IF EXISTS FetchMoldInventoryByPlantId //
CREATE PROCEDURE FetchMoldInventoryByPlantId(IN PatternId CHAR(36), IN SandTypeId CHAR(36), IN MoldingTypeId CHAR(36), IN PlantId VARCHAR(500),
    IN ProcessEntryStartFromMolding TINYINT(1))
BEGIN
    SELECT ms.PlantId, ms.SandTypeId, ms.MoldingTypeId, SUM(ms.Qty) AS Stock
    FROM MoldStock ms
    WHERE ms.PatternId = PatternId AND ms.ProcessEntryStartFromMolding = ProcessEntryStartFromMolding
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(ms.PlantId, PlantId))
      AND (IFNULL(SandTypeId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR ms.SandTypeId = SandTypeId)
      AND (IFNULL(MoldingTypeId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR ms.MoldingTypeId = MoldingTypeId)
    GROUP BY ms.PlantId, ms.SandTypeId, ms.MoldingTypeId
    ORDER BY ms.PlantId;
END //

DROP PROCEDURE IF EXISTS GetHeatNo_CustomerReturn_Register //
CREATE PROCEDURE GetHeatNo_CustomerReturn_Register(IN EntityId INT,
    IN DateFrom DATETIME,
    IN DateTo DATETIME,
    IN CastingId CHAR(36))
BEGIN
    SELECT DISTINCT rt.HeatNo FROM CustomerReturn r JOIN CustomerReturnTrans rt ON rt.CustomerReturnId = r.CustomerReturnId
    WHERE r.EntityId = EntityId
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR r.ReturnDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR r.ReturnDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR rt.CastingId = CastingId) AND IFNULL(rt.HeatNo, '') <> ''
    ORDER BY rt.HeatNo;
END //

DROP PROCEDURE IF EXISTS GetHeatCode_CustomerReturn_Register //
CREATE PROCEDURE GetHeatCode_CustomerReturn_Register(IN EntityId INT,
    IN DateFrom DATETIME,
    IN DateTo DATETIME,
    IN CastingId CHAR(36))
BEGIN
    SELECT DISTINCT rt.HeatCode FROM CustomerReturn r JOIN CustomerReturnTrans rt ON rt.CustomerReturnId = r.CustomerReturnId
    WHERE r.EntityId = EntityId
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR r.ReturnDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR r.ReturnDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR rt.CastingId = CastingId) AND IFNULL(rt.HeatCode, '') <> ''
    ORDER BY rt.HeatCode;
END //

DROP PROCEDURE IF EXISTS TestCertificate_HeatnoAndCode //
CREATE PROCEDURE TestCertificate_HeatnoAndCode(IN Parameter INT,
    IN FromDate DATETIME,
    IN ToDate DATETIME,
    IN EntityId INT,
    IN PlantId VARCHAR(200))
BEGIN
    SELECT DISTINCT IF(Parameter = 1, tt.HeatNo, s.HeatCode) AS HeatNo
    FROM TestCertificate t JOIN TestCertificateTrans tt ON tt.TestCertificateId = t.TestCertificateId
    LEFT JOIN CastingStock s ON s.HeatNo = tt.HeatNo AND s.CastingId = t.CastingId AND s.Stage = 'FG'
    WHERE t.IsDeleted = 0 AND t.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(t.PlantId, PlantId) > 0)
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR t.TCDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR t.TCDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY))
      AND IFNULL(IF(Parameter = 1, tt.HeatNo, s.HeatCode), '') <> ''
    ORDER BY 1;
END //

DROP PROCEDURE IF EXISTS GetFurnace //
CREATE PROCEDURE GetFurnace(IN EntityId INT)
BEGIN
    SELECT f.FurnaceId, f.FurnaceName, f.ShortCode, f.Capacity, f.PlantId, f.IsDeleted FROM FurnaceMaster f WHERE f.EntityId = EntityId ORDER BY f.FurnaceName;
END //

DROP PROCEDURE IF EXISTS GetElementDetails //
CREATE PROCEDURE GetElementDetails()
BEGIN
    SELECT e.ElementId, e.ElementName, e.Seq FROM ElementMaster e WHERE e.ElementType = 'C' ORDER BY e.Seq, e.ElementName;
END //

DROP PROCEDURE IF EXISTS GetProductionWiseMetal //
CREATE PROCEDURE GetProductionWiseMetal(IN EntityId BIGINT)
BEGIN
    SELECT DISTINCT m.MetalId, m.MetalName FROM ProductionBatch b JOIN MetalMaster m ON m.MetalId = b.MetalId WHERE b.EntityId = EntityId ORDER BY m.MetalName;
END //

DROP PROCEDURE IF EXISTS GetPlanningMetal //
CREATE PROCEDURE GetPlanningMetal(IN EntityId INT)
BEGIN
    SELECT m.MetalId, m.MetalName FROM MetalMaster m WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND m.IsAssembly = 0 ORDER BY m.MetalName;
END //

DELIMITER ;

-- Reports, charts and dashboards (M10)
DELIMITER //

DROP PROCEDURE IF EXISTS GetItemWiseProductionDetail //
CREATE PROCEDURE GetItemWiseProductionDetail(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `IsRejectionDateWise` TINYINT(1),
    IN `CastingId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `Furnace` VARCHAR(500),
    IN `Shift` VARCHAR(500),
    IN `MetalId` INT,
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `IsRequestFromApp` TINYINT(1))
BEGIN
    SELECT ROW_NUMBER() OVER (ORDER BY cm.CastingName) AS RowNo, cm.CastingCode, cm.CastingName, mm.MetalId, mm.MetalName, SUM(cp.ProductionQty) AS TotalQty, ROUND(SUM(cp.ProductionQty * IFNULL(cm.NetWeight, 0)), 2) AS TotalWeight, MAX(IFNULL(cm.NetWeight, 0)) AS PerPcWeight, SUM(cp.RejectedQty) AS RejQty, ROUND(SUM(cp.RejectedQty * IFNULL(cm.NetWeight, 0)), 2) AS Weight, cm.CastingId, '' AS FilePath
    FROM CastingProduction cp LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(cp.MetalId, cm.MetalId) LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId LEFT JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId
    WHERE cp.IsDeleted = 0
      AND (IFNULL(Furnace, '') = '' OR FIND_IN_SET(pb.FurnaceId, Furnace) > 0)
      AND (IFNULL(Shift, '') = '' OR cp.ShiftId = Shift)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR cp.ProductionDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR cp.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId)
      AND (IFNULL(MetalId, 0) = 0 OR IFNULL(cp.MetalId, cm.MetalId) = MetalId)
      AND cp.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cp.PlantId, PlantId) > 0)
    GROUP BY cm.CastingId, cm.CastingCode, cm.CastingName, mm.MetalId, mm.MetalName
    ORDER BY cm.CastingName;
END //

DROP PROCEDURE IF EXISTS GetItemWiseProductionDetailChild //
CREATE PROCEDURE GetItemWiseProductionDetailChild(IN `CastingId` CHAR(36),
    IN `ProductionFromDate` DATETIME,
    IN `ProductionToDate` DATETIME,
    IN `MetalId` INT,
    IN `IsRejectionDateWise` TINYINT(1))
BEGIN
    SELECT DATE_FORMAT(cp.ProductionDate, '%d-%m-%Y') AS ProductionDate, COUNT(DISTINCT cp.BatchId) AS NoOfHeat, SUM(cp.ProductionQty) AS ProductionQty, ROUND(SUM(cp.ProductionQty * IFNULL(cm.NetWeight, 0)), 2) AS TotalWeight, SUM(cp.RejectedQty) AS RejQty
    FROM CastingProduction cp LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId
    WHERE cp.IsDeleted = 0 AND cp.CastingId = CastingId AND (IFNULL(MetalId, 0) = 0 OR IFNULL(cp.MetalId, cm.MetalId) = MetalId)
      AND (IFNULL(ProductionFromDate, '0001-01-01') < '1901-01-01' OR cp.ProductionDate >= DATE(ProductionFromDate)) AND (IFNULL(ProductionToDate, '0001-01-01') < '1901-01-01' OR cp.ProductionDate < DATE_ADD(DATE(ProductionToDate), INTERVAL 1 DAY))
    GROUP BY DATE(cp.ProductionDate), DATE_FORMAT(cp.ProductionDate, '%d-%m-%Y')
    ORDER BY DATE(cp.ProductionDate);
END //

DROP PROCEDURE IF EXISTS GetItemWiseProductionDetailGrandChild //
CREATE PROCEDURE GetItemWiseProductionDetailGrandChild(IN `CastingId` CHAR(36),
    IN `ProductionDate` DATETIME,
    IN `MetalId` INT,
    IN `IsRejectionDateWise` TINYINT(1))
BEGIN
    SELECT rm.ReasonName AS RejectionReason, ROUND(SUM(re.Quantity * IFNULL(cm.NetWeight, 0)), 2) AS Weight, SUM(re.Quantity) AS RejQty
    FROM RejectionEntry re LEFT JOIN ReasonMaster rm ON rm.ReasonId = re.ReasonId LEFT JOIN CastingMaster cm ON cm.CastingId = re.CastingId
    WHERE re.CastingId = CastingId AND DATE(re.RejectionDate) = DATE(ProductionDate) AND (IFNULL(MetalId, 0) = 0 OR cm.MetalId = MetalId)
    GROUP BY rm.ReasonName;
    SELECT pb.BatchNo, ROUND(SUM(cp.ProductionQty * IFNULL(cm.NetWeight, 0)), 2) AS TotalWeight, SUM(cp.ProductionQty) AS ProductionQty
    FROM CastingProduction cp LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId
    WHERE cp.IsDeleted = 0 AND cp.CastingId = CastingId AND DATE(cp.ProductionDate) = DATE(ProductionDate) AND (IFNULL(MetalId, 0) = 0 OR IFNULL(cp.MetalId, cm.MetalId) = MetalId)
    GROUP BY pb.BatchNo;
END //

DROP PROCEDURE IF EXISTS GetMonthWiseProduction //
CREATE PROCEDURE GetMonthWiseProduction(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `IsProductionDate` TINYINT(1),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT YEAR(cp.ProductionDate) AS `Year`, MONTH(cp.ProductionDate) AS `Month`, DATE_FORMAT(cp.ProductionDate, '%b-%Y') AS MonthName, SUM(cp.ProductionQty) AS ProductionQty, SUM(cp.OKQty) AS OKQty, SUM(cp.RejectedQty) AS RejectedQty, ROUND(SUM(cp.ProductionQty * IFNULL(cm.NetWeight, 0)), 2) AS TotalWeight
    FROM CastingProduction cp LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(cp.MetalId, cm.MetalId) LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId LEFT JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId
    WHERE cp.IsDeleted = 0
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR cp.ProductionDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR cp.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND cp.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cp.PlantId, PlantId) > 0)
    GROUP BY YEAR(cp.ProductionDate), MONTH(cp.ProductionDate), DATE_FORMAT(cp.ProductionDate, '%b-%Y')
    ORDER BY `Year`, `Month`;
END //

DROP PROCEDURE IF EXISTS GetCastingProductionTrendChart //
CREATE PROCEDURE GetCastingProductionTrendChart(IN `CastingId` CHAR(36),
    IN `CastingName` VARCHAR(500),
    IN `MetalId` INT,
    IN `MetalName` VARCHAR(500),
    IN `MetalGroup` VARCHAR(500),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT YEAR(cp.ProductionDate) AS `Year`, MONTH(cp.ProductionDate) AS `Month`, DATE_FORMAT(cp.ProductionDate, '%b-%Y') AS MonthName, SUM(cp.ProductionQty) AS ProductionQty, ROUND(SUM(cp.ProductionQty * IFNULL(cm.NetWeight, 0)), 2) AS TotalWeight
    FROM CastingProduction cp LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(cp.MetalId, cm.MetalId) LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId LEFT JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId
    WHERE cp.IsDeleted = 0
      AND (IFNULL(MetalName, '') = '' OR mm.MetalName = MetalName)
      AND (IFNULL(MetalGroup, '') = '' OR mm.InvoiceGroup = MetalGroup)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(MetalId, 0) = 0 OR IFNULL(cp.MetalId, cm.MetalId) = MetalId)
      AND cp.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cp.PlantId, PlantId) > 0)
    GROUP BY YEAR(cp.ProductionDate), MONTH(cp.ProductionDate), DATE_FORMAT(cp.ProductionDate, '%b-%Y')
    ORDER BY `Year`, `Month`;
END //

DROP PROCEDURE IF EXISTS GetProductionVsRejectionTrendChart //
CREATE PROCEDURE GetProductionVsRejectionTrendChart(IN `CastingId` CHAR(36),
    IN `CastingName` VARCHAR(500),
    IN `MetalId` INT,
    IN `MetalName` VARCHAR(500),
    IN `MetalGroup` VARCHAR(500),
    IN `CustomerId` CHAR(36),
    IN `CustomerName` VARCHAR(500),
    IN `CustomerGroup` VARCHAR(500),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT YEAR(cp.ProductionDate) AS `Year`, MONTH(cp.ProductionDate) AS `Month`, DATE_FORMAT(cp.ProductionDate, '%b-%Y') AS MonthName, SUM(cp.ProductionQty) AS ProductionQty, SUM(cp.RejectedQty) AS RejectedQty, ROUND(IF(SUM(cp.ProductionQty) = 0, 0, SUM(cp.RejectedQty) * 100 / SUM(cp.ProductionQty)), 2) AS RejectionPer
    FROM CastingProduction cp LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(cp.MetalId, cm.MetalId) LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId LEFT JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId
    WHERE cp.IsDeleted = 0
      AND (IFNULL(MetalName, '') = '' OR mm.MetalName = MetalName)
      AND (IFNULL(MetalGroup, '') = '' OR mm.InvoiceGroup = MetalGroup)
      AND (IFNULL(CustomerName, '') = '' OR cu.CustomerName LIKE CONCAT('%', CustomerName, '%'))
      AND (IFNULL(CustomerGroup, '') = '' OR cu.CustomerGroupId = CustomerGroup)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(MetalId, 0) = 0 OR IFNULL(cp.MetalId, cm.MetalId) = MetalId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId)
      AND cp.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cp.PlantId, PlantId) > 0)
    GROUP BY YEAR(cp.ProductionDate), MONTH(cp.ProductionDate), DATE_FORMAT(cp.ProductionDate, '%b-%Y')
    ORDER BY `Year`, `Month`;
END //

DROP PROCEDURE IF EXISTS GetProductionVsRejectionTrendChartDrillThrough //
CREATE PROCEDURE GetProductionVsRejectionTrendChartDrillThrough(IN `CastingId` CHAR(36),
    IN `CastingName` VARCHAR(500),
    IN `MetalID` INT,
    IN `MetalName` VARCHAR(500),
    IN `MetalGroup` VARCHAR(500),
    IN `CustomerId` CHAR(36),
    IN `CustomerName` VARCHAR(500),
    IN `CustomerGroup` VARCHAR(500),
    IN `ProductionMonth` VARCHAR(500),
    IN `StartYear` INT,
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT cm.CastingCode, cm.CastingName, SUM(cp.ProductionQty) AS ProductionQty, SUM(cp.RejectedQty) AS RejectedQty, ROUND(IF(SUM(cp.ProductionQty) = 0, 0, SUM(cp.RejectedQty) * 100 / SUM(cp.ProductionQty)), 2) AS RejectionPer
    FROM CastingProduction cp LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(cp.MetalId, cm.MetalId) LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId LEFT JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId
    WHERE cp.IsDeleted = 0
      AND (IFNULL(MetalName, '') = '' OR mm.MetalName = MetalName)
      AND (IFNULL(MetalGroup, '') = '' OR mm.InvoiceGroup = MetalGroup)
      AND (IFNULL(CustomerName, '') = '' OR cu.CustomerName LIKE CONCAT('%', CustomerName, '%'))
      AND (IFNULL(CustomerGroup, '') = '' OR cu.CustomerGroupId = CustomerGroup)
      AND (IFNULL(ProductionMonth, 0) = 0 OR MONTH(cp.ProductionDate) = ProductionMonth)
      AND (IFNULL(StartYear, 0) = 0 OR YEAR(cp.ProductionDate) = StartYear)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(MetalID, 0) = 0 OR IFNULL(cp.MetalId, cm.MetalId) = MetalID)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId)
      AND cp.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cp.PlantId, PlantId) > 0)
    GROUP BY cm.CastingCode, cm.CastingName
    ORDER BY RejectedQty DESC;
END //

DROP PROCEDURE IF EXISTS GetGradeWiseProductionChart //
CREATE PROCEDURE GetGradeWiseProductionChart(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT mm.MetalName, SUM(cp.ProductionQty) AS ProductionQty, ROUND(SUM(cp.ProductionQty * IFNULL(cm.NetWeight, 0)), 2) AS TotalWeight
    FROM CastingProduction cp LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(cp.MetalId, cm.MetalId) LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId LEFT JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId
    WHERE cp.IsDeleted = 0
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR cp.ProductionDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR cp.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND cp.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cp.PlantId, PlantId) > 0)
    GROUP BY mm.MetalName
    ORDER BY TotalWeight DESC;
END //

DROP PROCEDURE IF EXISTS GetDailyProductionChart //
CREATE PROCEDURE GetDailyProductionChart(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `Furncae` VARCHAR(500),
    IN `Shift` VARCHAR(500),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT DATE_FORMAT(cp.ProductionDate, '%d-%m-%Y') AS `DATE`, ROUND(SUM(cp.ProductionQty * IFNULL(cm.NetWeight, 0)), 2) AS TotalProductionWeight
    FROM CastingProduction cp LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(cp.MetalId, cm.MetalId) LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId LEFT JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId
    WHERE cp.IsDeleted = 0
      AND (IFNULL(Furncae, '') = '' OR FIND_IN_SET(pb.FurnaceId, Furncae) > 0)
      AND (IFNULL(Shift, '') = '' OR cp.ShiftId = Shift)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR cp.ProductionDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR cp.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND cp.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cp.PlantId, PlantId) > 0)
    GROUP BY DATE(cp.ProductionDate), DATE_FORMAT(cp.ProductionDate, '%d-%m-%Y')
    ORDER BY DATE(cp.ProductionDate);
    SELECT fm.FurnaceName, ROUND(SUM(cp.ProductionQty * IFNULL(cm.NetWeight, 0)), 2) AS TotalProductionWeight FROM CastingProduction cp LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId LEFT JOIN FurnaceMaster fm ON fm.FurnaceId = pb.FurnaceId
    WHERE cp.IsDeleted = 0 AND cp.EntityId = EntityId AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR cp.ProductionDate >= DATE(StartDate)) AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR cp.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
    GROUP BY fm.FurnaceName;
END //

DROP PROCEDURE IF EXISTS GetproductionReportSand //
CREATE PROCEDURE GetproductionReportSand(IN `PageNumber` INT,
    IN `PageSize` INT,
    IN `InitialLoad` INT,
    IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `DieId` CHAR(36),
    IN `CastingId` CHAR(36),
    IN `OperatorId` INT,
    IN `MetalId` INT,
    IN `BatchId` INT,
    IN `Furnace` VARCHAR(500),
    IN `Shift` VARCHAR(500),
    IN `HeatCode` VARCHAR(500),
    IN `CustomerCode` VARCHAR(500),
    IN `MetalType` VARCHAR(500),
    IN `CastingName` VARCHAR(500),
    IN `CustomerId` CHAR(36),
    IN `MoldlineId` CHAR(36),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `NonCoreCasting` TINYINT(1))
BEGIN
    DECLARE pageLimit INT DEFAULT IF(IFNULL(PageSize, 0) > 0, PageSize, 1000000);
    DECLARE pageOffset INT DEFAULT IF(IFNULL(PageSize, 0) > 0, (GREATEST(IFNULL(PageNumber, 1), 1) - 1) * PageSize, 0);
    SELECT cp.ProductionId, cp.EntryNo, DATE(cp.ProductionDate) AS ProductionDate, pb.BatchNo, cp.HeatNo, cp.HeatCode, cm.CastingCode, cm.CastingName, mm.MetalName, cu.CustomerName, cp.ProductionQty, cp.OKQty, cp.RejectedQty, ROUND(cp.ProductionQty * IFNULL(cm.NetWeight, 0), 2) AS TotalWeight
    FROM CastingProduction cp LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(cp.MetalId, cm.MetalId) LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId LEFT JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId
    WHERE cp.IsDeleted = 0
      AND (IFNULL(Furnace, '') = '' OR FIND_IN_SET(pb.FurnaceId, Furnace) > 0)
      AND (IFNULL(Shift, '') = '' OR cp.ShiftId = Shift)
      AND (IFNULL(CustomerCode, '') = '' OR cu.CustomerCode = CustomerCode)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR cp.ProductionDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR cp.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(DieId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.DieId = DieId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId)
      AND (IFNULL(OperatorId, 0) = 0 OR cp.OperatorId = OperatorId)
      AND (IFNULL(MetalId, 0) = 0 OR IFNULL(cp.MetalId, cm.MetalId) = MetalId)
      AND (IFNULL(BatchId, 0) = 0 OR cp.BatchId = BatchId)
      AND (IFNULL(HeatCode, '') = '' OR cp.HeatCode = HeatCode)
      AND (IFNULL(MetalType, '') = '' OR mm.MetalType = MetalType)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId)
      AND cp.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cp.PlantId, PlantId) > 0)
    ORDER BY cp.ProductionDate, cp.ProductionId
    LIMIT pageLimit OFFSET pageOffset;
END //

DROP PROCEDURE IF EXISTS GetTotalRecordsProductionReport //
CREATE PROCEDURE GetTotalRecordsProductionReport(IN `PageNumber` INT,
    IN `PageSize` INT,
    IN `InitialLoad` INT,
    IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `DieId` CHAR(36),
    IN `CastingId` CHAR(36),
    IN `OperatorId` INT,
    IN `MetalId` INT,
    IN `BatchId` INT,
    IN `Furnace` VARCHAR(500),
    IN `Shift` VARCHAR(500),
    IN `HeatCode` VARCHAR(500),
    IN `CustomerCode` VARCHAR(500),
    IN `MetalType` VARCHAR(500),
    IN `CastingName` VARCHAR(500),
    IN `CustomerId` CHAR(36),
    IN `MoldlineId` CHAR(36),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `NonCoreCasting` TINYINT(1))
BEGIN
    SELECT COUNT(*) AS TotalRecords
    FROM CastingProduction cp LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(cp.MetalId, cm.MetalId) LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId LEFT JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId
    WHERE cp.IsDeleted = 0
      AND (IFNULL(Furnace, '') = '' OR FIND_IN_SET(pb.FurnaceId, Furnace) > 0)
      AND (IFNULL(Shift, '') = '' OR cp.ShiftId = Shift)
      AND (IFNULL(CustomerCode, '') = '' OR cu.CustomerCode = CustomerCode)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR cp.ProductionDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR cp.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(DieId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.DieId = DieId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId)
      AND (IFNULL(OperatorId, 0) = 0 OR cp.OperatorId = OperatorId)
      AND (IFNULL(MetalId, 0) = 0 OR IFNULL(cp.MetalId, cm.MetalId) = MetalId)
      AND (IFNULL(BatchId, 0) = 0 OR cp.BatchId = BatchId)
      AND (IFNULL(HeatCode, '') = '' OR cp.HeatCode = HeatCode)
      AND (IFNULL(MetalType, '') = '' OR mm.MetalType = MetalType)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId)
      AND cp.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cp.PlantId, PlantId) > 0);
END //

DROP PROCEDURE IF EXISTS GetproductionReportSandDownload //
CREATE PROCEDURE GetproductionReportSandDownload(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `DieId` CHAR(36),
    IN `CastingId` CHAR(36),
    IN `OperatorId` INT,
    IN `MetalId` INT,
    IN `BatchId` INT,
    IN `Furnace` VARCHAR(500),
    IN `Shift` VARCHAR(500),
    IN `HeatCode` VARCHAR(500),
    IN `CustomerCode` VARCHAR(500),
    IN `MetalType` VARCHAR(500),
    IN `CastingName` VARCHAR(500),
    IN `CustomerId` CHAR(36),
    IN `MoldlineId` CHAR(36),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `IsWithheatProperty` INT,
    IN `NonCoreCasting` TINYINT(1))
BEGIN
    SELECT cp.ProductionId, cp.EntryNo, DATE(cp.ProductionDate) AS ProductionDate, pb.BatchNo, cp.HeatNo, cp.HeatCode, cm.CastingCode, cm.CastingName, mm.MetalName, cu.CustomerName, cp.ProductionQty, cp.OKQty, cp.RejectedQty, ROUND(cp.ProductionQty * IFNULL(cm.NetWeight, 0), 2) AS TotalWeight
    FROM CastingProduction cp LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(cp.MetalId, cm.MetalId) LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId LEFT JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId
    WHERE cp.IsDeleted = 0
      AND (IFNULL(Furnace, '') = '' OR FIND_IN_SET(pb.FurnaceId, Furnace) > 0)
      AND (IFNULL(Shift, '') = '' OR cp.ShiftId = Shift)
      AND (IFNULL(CustomerCode, '') = '' OR cu.CustomerCode = CustomerCode)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR cp.ProductionDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR cp.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(DieId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.DieId = DieId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId)
      AND (IFNULL(OperatorId, 0) = 0 OR cp.OperatorId = OperatorId)
      AND (IFNULL(MetalId, 0) = 0 OR IFNULL(cp.MetalId, cm.MetalId) = MetalId)
      AND (IFNULL(BatchId, 0) = 0 OR cp.BatchId = BatchId)
      AND (IFNULL(HeatCode, '') = '' OR cp.HeatCode = HeatCode)
      AND (IFNULL(MetalType, '') = '' OR mm.MetalType = MetalType)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId)
      AND cp.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cp.PlantId, PlantId) > 0)
    ORDER BY cp.ProductionDate, cp.ProductionId;
END //

DROP PROCEDURE IF EXISTS GetProductionDailyReport //
CREATE PROCEDURE GetProductionDailyReport(IN `DateFrom` DATETIME,
    IN `DateTo` DATETIME,
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT cp.ProductionId, cp.EntryNo, DATE(cp.ProductionDate) AS ProductionDate, pb.BatchNo, cp.HeatNo, cp.HeatCode, cm.CastingCode, cm.CastingName, mm.MetalName, cu.CustomerName, cp.ProductionQty, cp.OKQty, cp.RejectedQty, ROUND(cp.ProductionQty * IFNULL(cm.NetWeight, 0), 2) AS TotalWeight
    FROM CastingProduction cp LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(cp.MetalId, cm.MetalId) LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId LEFT JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId
    WHERE cp.IsDeleted = 0
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR cp.ProductionDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR cp.ProductionDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND cp.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cp.PlantId, PlantId) > 0)
    ORDER BY cp.ProductionDate, cp.ProductionId;
    SELECT rm.ReasonName, SUM(re.Quantity) AS RejectedQty FROM RejectionEntry re LEFT JOIN ReasonMaster rm ON rm.ReasonId = re.ReasonId
    WHERE re.EntityId = EntityId AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR re.RejectionDate >= DATE(DateFrom)) AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR re.RejectionDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
    GROUP BY rm.ReasonName;
END //

DROP PROCEDURE IF EXISTS GetProductionDashboardCount //
CREATE PROCEDURE GetProductionDashboardCount(IN `EntityId` INT,
    IN `Plant` VARCHAR(500),
    IN `Parameter` INT,
    IN `StartDate` DATETIME,
    IN `EndDate` DATETIME)
BEGIN
    SELECT IFNULL(SUM(cp.ProductionQty), 0) AS ProductionQty, IFNULL(SUM(cp.OKQty), 0) AS OKQty, IFNULL(SUM(cp.RejectedQty), 0) AS RejectedQty, IFNULL(ROUND(SUM(cp.ProductionQty * IFNULL(cm.NetWeight, 0)), 2), 0) AS TotalWeight
    FROM CastingProduction cp LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId
    WHERE cp.IsDeleted = 0 AND cp.EntityId = EntityId AND (IFNULL(Plant, '') = '' OR FIND_IN_SET(cp.PlantId, Plant) > 0)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR cp.ProductionDate >= DATE(StartDate)) AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR cp.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY));
    SELECT COUNT(*) AS HeatCount FROM ProductionBatch pb WHERE pb.EntityId = EntityId AND (IFNULL(Plant, '') = '' OR FIND_IN_SET(pb.PlantId, Plant) > 0)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate >= DATE(StartDate)) AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY));
END //

DROP PROCEDURE IF EXISTS GetRejectionWithReasonReport //
CREATE PROCEDURE GetRejectionWithReasonReport(IN `CastingId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `CastingName` VARCHAR(500),
    IN `MetalId` INT,
    IN `Furnace` VARCHAR(500),
    IN `IsProductionDate` TINYINT(1),
    IN `ProductionDateFrom` DATETIME,
    IN `ProductionDateTo` DATETIME,
    IN `RejectionDateFrom` DATETIME,
    IN `RejectionDateTo` DATETIME,
    IN `EntityId` INT,
    IN `PlantidString` VARCHAR(500),
    IN `MetalType` VARCHAR(500),
    IN `ComponentId` CHAR(36),
    IN `IsDashboard` TINYINT(1),
    IN `IsInhouse` INT,
    IN `HeatCode` VARCHAR(500),
    IN `BatchId` INT,
    IN `IsCastingWise` TINYINT(1),
    IN `ShowData` INT)
BEGIN
    SELECT ROW_NUMBER() OVER (ORDER BY SUM(re.Quantity) DESC) AS SrNo, SUM(re.Quantity) AS TotalRejectQty, ROUND(SUM(re.Quantity * IFNULL(cm.NetWeight, 0)), 2) AS TotalRejectedQtyWeight, re.ReasonId AS ReasonID, rm.ReasonName AS Reason
    FROM RejectionEntry re LEFT JOIN ReasonMaster rm ON rm.ReasonId = re.ReasonId LEFT JOIN CastingMaster cm ON cm.CastingId = re.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId LEFT JOIN ProductionBatch pb ON pb.BatchId = re.BatchId
    WHERE 1 = 1
      AND (IFNULL(Furnace, '') = '' OR FIND_IN_SET(pb.FurnaceId, Furnace) > 0)
      AND (IF(IFNULL(IsProductionDate, 0) = 1, IFNULL(ProductionDateFrom, '0001-01-01') < '1901-01-01' OR pb.ProductionDate >= DATE(ProductionDateFrom), IFNULL(RejectionDateFrom, '0001-01-01') < '1901-01-01' OR re.RejectionDate >= DATE(RejectionDateFrom)))
      AND (IF(IFNULL(IsProductionDate, 0) = 1, IFNULL(ProductionDateTo, '0001-01-01') < '1901-01-01' OR pb.ProductionDate < DATE_ADD(DATE(ProductionDateTo), INTERVAL 1 DAY), IFNULL(RejectionDateTo, '0001-01-01') < '1901-01-01' OR re.RejectionDate < DATE_ADD(DATE(RejectionDateTo), INTERVAL 1 DAY)))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR re.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(MetalId, 0) = 0 OR cm.MetalId = MetalId)
      AND re.EntityId = EntityId
      AND (IFNULL(PlantidString, '') = '' OR FIND_IN_SET(pb.PlantId, PlantidString) > 0)
      AND (IFNULL(MetalType, '') = '' OR mm.MetalType = MetalType)
      AND (IFNULL(BatchId, 0) = 0 OR re.BatchId = BatchId)
    GROUP BY re.ReasonId, rm.ReasonName
    ORDER BY TotalRejectQty DESC;
END //

DROP PROCEDURE IF EXISTS GetDefectWisePareToChart //
CREATE PROCEDURE GetDefectWisePareToChart(IN `CastingId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `CastingName` VARCHAR(500),
    IN `MetalId` INT,
    IN `Furnace` VARCHAR(500),
    IN `IsProductionDate` TINYINT(1),
    IN `ProductionDateFrom` DATETIME,
    IN `ProductionDateTo` DATETIME,
    IN `RejectionDateFrom` DATETIME,
    IN `RejectionDateTo` DATETIME,
    IN `EntityId` INT,
    IN `PlantidString` VARCHAR(500),
    IN `MetalType` VARCHAR(500),
    IN `ComponentId` CHAR(36),
    IN `IsDashboard` TINYINT(1),
    IN `IsInhouse` INT,
    IN `HeatCode` VARCHAR(500),
    IN `BatchId` INT,
    IN `IsCastingWise` TINYINT(1),
    IN `ShowData` INT)
BEGIN
    SELECT IF(IFNULL(ShowData, 0) = 0, cm.CastingName, rm.ReasonName) AS Name, SUM(re.Quantity) AS RejectedQty, ROUND(SUM(re.Quantity * IFNULL(cm.NetWeight, 0)), 2) AS RejectedWeight
    FROM RejectionEntry re LEFT JOIN ReasonMaster rm ON rm.ReasonId = re.ReasonId LEFT JOIN CastingMaster cm ON cm.CastingId = re.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId LEFT JOIN ProductionBatch pb ON pb.BatchId = re.BatchId
    WHERE 1 = 1
      AND (IFNULL(Furnace, '') = '' OR FIND_IN_SET(pb.FurnaceId, Furnace) > 0)
      AND (IF(IFNULL(IsProductionDate, 0) = 1, IFNULL(ProductionDateFrom, '0001-01-01') < '1901-01-01' OR pb.ProductionDate >= DATE(ProductionDateFrom), IFNULL(RejectionDateFrom, '0001-01-01') < '1901-01-01' OR re.RejectionDate >= DATE(RejectionDateFrom)))
      AND (IF(IFNULL(IsProductionDate, 0) = 1, IFNULL(ProductionDateTo, '0001-01-01') < '1901-01-01' OR pb.ProductionDate < DATE_ADD(DATE(ProductionDateTo), INTERVAL 1 DAY), IFNULL(RejectionDateTo, '0001-01-01') < '1901-01-01' OR re.RejectionDate < DATE_ADD(DATE(RejectionDateTo), INTERVAL 1 DAY)))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR re.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(MetalId, 0) = 0 OR cm.MetalId = MetalId)
      AND re.EntityId = EntityId
      AND (IFNULL(PlantidString, '') = '' OR FIND_IN_SET(pb.PlantId, PlantidString) > 0)
      AND (IFNULL(MetalType, '') = '' OR mm.MetalType = MetalType)
      AND (IFNULL(BatchId, 0) = 0 OR re.BatchId = BatchId)
    GROUP BY IF(IFNULL(ShowData, 0) = 0, cm.CastingName, rm.ReasonName)
    ORDER BY RejectedQty DESC;
END //

DROP PROCEDURE IF EXISTS GetCastingWiseRejection //
CREATE PROCEDURE GetCastingWiseRejection(IN `CastingId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `MetalId` INT,
    IN `CastingName` VARCHAR(500),
    IN `FlagReasonGroup` TINYINT(1),
    IN `FlagoperatorGroup` TINYINT(1),
    IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `EntityId` INT,
    IN `IsHeatWiseDetail` TINYINT(1),
    IN `PlantId` VARCHAR(500),
    IN `ComponentId` CHAR(36),
    IN `MetalType` VARCHAR(500),
    IN `MoldLineId` CHAR(36),
    IN `HeatCode` VARCHAR(500),
    IN `BatchId` INT)
BEGIN
    SELECT cm.CastingCode, cm.CastingName, mm.MetalName, IF(IFNULL(FlagReasonGroup, 0) = 1, rm.ReasonName, '') AS Reason, SUM(re.Quantity) AS RejectedQty, ROUND(SUM(re.Quantity * IFNULL(cm.NetWeight, 0)), 2) AS RejectedWeight
    FROM RejectionEntry re LEFT JOIN ReasonMaster rm ON rm.ReasonId = re.ReasonId LEFT JOIN CastingMaster cm ON cm.CastingId = re.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId LEFT JOIN ProductionBatch pb ON pb.BatchId = re.BatchId
    WHERE 1 = 1
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR re.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId)
      AND (IFNULL(MetalId, 0) = 0 OR cm.MetalId = MetalId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR re.RejectionDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR re.RejectionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND re.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pb.PlantId, PlantId) > 0)
      AND (IFNULL(MetalType, '') = '' OR mm.MetalType = MetalType)
      AND (IFNULL(BatchId, 0) = 0 OR re.BatchId = BatchId)
    GROUP BY cm.CastingCode, cm.CastingName, mm.MetalName, IF(IFNULL(FlagReasonGroup, 0) = 1, rm.ReasonName, '')
    ORDER BY RejectedQty DESC;
END //

DROP PROCEDURE IF EXISTS GetCastingWiseRejectionMainScreen //
CREATE PROCEDURE GetCastingWiseRejectionMainScreen(IN `RejectionDateFrom` DATETIME,
    IN `RejectionDateTo` DATETIME,
    IN `EntityId` INT,
    IN `MetalId` INT,
    IN `CastingId` CHAR(36),
    IN `CastingName` VARCHAR(500),
    IN `CustomerId` CHAR(36),
    IN `PageNumber` INT,
    IN `PageSize` INT,
    IN `IsRequestFromApp` TINYINT(1),
    IN `UserId` INT,
    IN `PrintCustomerCode` INT)
BEGIN
    SELECT RANK() OVER (ORDER BY SUM(re.Quantity) DESC) AS RankNo, cm.CastingName, cm.CastingCode, mm.MetalName, SUM(re.Quantity) AS RejectedQty, ROUND(SUM(re.Quantity * IFNULL(cm.NetWeight, 0)), 2) AS RejectedWeight,
        ROUND(SUM(re.Quantity) * 100 / NULLIF((SELECT SUM(r2.Quantity) FROM RejectionEntry r2 WHERE r2.EntityId = EntityId AND (IFNULL(RejectionDateFrom, '0001-01-01') < '1901-01-01' OR r2.RejectionDate >= DATE(RejectionDateFrom)) AND (IFNULL(RejectionDateTo, '0001-01-01') < '1901-01-01' OR r2.RejectionDate < DATE_ADD(DATE(RejectionDateTo), INTERVAL 1 DAY))), 0), 2) AS PercentageOfTotal,
        cm.CastingId, '00000000-0000-0000-0000-000000000000' AS DieId, mm.MetalId, '' AS FilePath, cu.CustomerName
    FROM RejectionEntry re LEFT JOIN ReasonMaster rm ON rm.ReasonId = re.ReasonId LEFT JOIN CastingMaster cm ON cm.CastingId = re.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId LEFT JOIN ProductionBatch pb ON pb.BatchId = re.BatchId
    WHERE 1 = 1
      AND (IFNULL(RejectionDateFrom, '0001-01-01') < '1901-01-01' OR re.RejectionDate >= DATE(RejectionDateFrom))
      AND (IFNULL(RejectionDateTo, '0001-01-01') < '1901-01-01' OR re.RejectionDate < DATE_ADD(DATE(RejectionDateTo), INTERVAL 1 DAY))
      AND re.EntityId = EntityId
      AND (IFNULL(MetalId, 0) = 0 OR cm.MetalId = MetalId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR re.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId)
    GROUP BY cm.CastingId, cm.CastingName, cm.CastingCode, mm.MetalName, mm.MetalId, cu.CustomerName
    ORDER BY RejectedQty DESC;
END //

DROP PROCEDURE IF EXISTS GetCastingWiseRejectionClickScreen //
CREATE PROCEDURE GetCastingWiseRejectionClickScreen(IN `RejectionDateFrom` DATETIME,
    IN `RejectionDateTo` DATETIME,
    IN `EntityId` INT,
    IN `CastingId` CHAR(36),
    IN `MetalId` INT)
BEGIN
    SELECT DATE_FORMAT(re.RejectionDate, '%d-%m-%Y') AS RejectionDate, rm.ReasonName AS RejectionReason, SUM(re.Quantity) AS RejectedQty, ROUND(SUM(re.Quantity * IFNULL(cm.NetWeight, 0)), 2) AS RejectedWeight
    FROM RejectionEntry re LEFT JOIN ReasonMaster rm ON rm.ReasonId = re.ReasonId LEFT JOIN CastingMaster cm ON cm.CastingId = re.CastingId
    WHERE re.EntityId = EntityId AND re.CastingId = CastingId AND (IFNULL(MetalId, 0) = 0 OR cm.MetalId = MetalId)
      AND (IFNULL(RejectionDateFrom, '0001-01-01') < '1901-01-01' OR re.RejectionDate >= DATE(RejectionDateFrom)) AND (IFNULL(RejectionDateTo, '0001-01-01') < '1901-01-01' OR re.RejectionDate < DATE_ADD(DATE(RejectionDateTo), INTERVAL 1 DAY))
    GROUP BY DATE(re.RejectionDate), DATE_FORMAT(re.RejectionDate, '%d-%m-%Y'), rm.ReasonName
    ORDER BY DATE(re.RejectionDate);
END //

DROP PROCEDURE IF EXISTS GetHeatNo //
CREATE PROCEDURE GetHeatNo(IN `CastingId` CHAR(36),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT DISTINCT pb.BatchId, pb.BatchNo FROM ProductionBatch pb LEFT JOIN CastingProduction cp ON cp.BatchId = pb.BatchId
    WHERE pb.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pb.PlantId, PlantId) > 0) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId)
    ORDER BY pb.BatchId DESC;
END //

DROP PROCEDURE IF EXISTS GetHeatNoOfAvailStock //
CREATE PROCEDURE GetHeatNoOfAvailStock(IN `CastingId` CHAR(36),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT DISTINCT pb.BatchId AS BatchID, pb.BatchNo FROM ProductionBatch pb JOIN CastingStock cs ON cs.HeatNo = pb.HeatNo AND cs.EntityId = pb.EntityId
    WHERE cs.Qty > 0 AND pb.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pb.PlantId, PlantId) > 0) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cs.CastingId = CastingId)
    ORDER BY pb.BatchId DESC;
END //

DROP PROCEDURE IF EXISTS GetHeatCodeOfAvailStock //
CREATE PROCEDURE GetHeatCodeOfAvailStock(IN `CastingId` CHAR(36),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT DISTINCT cs.HeatCode FROM CastingStock cs
    WHERE cs.Qty > 0 AND IFNULL(cs.HeatCode, '') <> '' AND cs.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cs.PlantId, PlantId) > 0) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cs.CastingId = CastingId)
    ORDER BY cs.HeatCode;
END //

DROP PROCEDURE IF EXISTS GetHeatCode //
CREATE PROCEDURE GetHeatCode()
BEGIN
    SELECT DISTINCT cs.HeatCode FROM CastingStock cs WHERE IFNULL(cs.HeatCode, '') <> '' ORDER BY cs.HeatCode;
END //

DROP PROCEDURE IF EXISTS GetHeatNo_Casting_Dispatch_Report //
CREATE PROCEDURE GetHeatNo_Casting_Dispatch_Report(IN `EntityID` INT,
    IN `FromDate` DATETIME,
    IN `ToDate` DATETIME)
BEGIN
    SELECT DISTINCT dt.HeatNo AS HeatNo FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0 AND dm.EntityId = EntityID AND IFNULL(dt.HeatNo, '') <> ''
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate >= DATE(FromDate)) AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY))
    ORDER BY 1;
END //

DROP PROCEDURE IF EXISTS GetHeatCode_Casting_Dispatch_Report //
CREATE PROCEDURE GetHeatCode_Casting_Dispatch_Report(IN `EntityID` INT,
    IN `FromDate` DATETIME,
    IN `ToDate` DATETIME)
BEGIN
    SELECT DISTINCT cs.HeatCode AS HeatCode FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID JOIN CastingStock cs ON cs.CastingId = dt.CastingId AND cs.HeatNo = dt.HeatNo
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0 AND dm.EntityId = EntityID AND IFNULL(cs.HeatCode, '') <> ''
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate >= DATE(FromDate)) AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY))
    ORDER BY 1;
END //

DROP PROCEDURE IF EXISTS GetHeatNo_MeltingAndPouringRegister //
CREATE PROCEDURE GetHeatNo_MeltingAndPouringRegister(IN `EntityId` INT,
    IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `IsMelting` TINYINT(1),
    IN `IsPouring` TINYINT(1))
BEGIN
    SELECT pb.BatchId, pb.BatchNo, pb.HeatNo, DATE(pb.ProductionDate) AS ProductionDate, mm.MetalName, fm.FurnaceName
    FROM ProductionBatch pb LEFT JOIN MetalMaster mm ON mm.MetalId = pb.MetalId LEFT JOIN FurnaceMaster fm ON fm.FurnaceId = pb.FurnaceId
    WHERE 1 = 1
      AND pb.EntityId = EntityId
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
    ORDER BY pb.ProductionDate, pb.BatchId;
END //

DROP PROCEDURE IF EXISTS GetDayWiseTotalHeat //
CREATE PROCEDURE GetDayWiseTotalHeat(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT DATE_FORMAT(pb.ProductionDate, '%d-%m-%Y') AS ProductionDate, COUNT(*) AS TotalHeat, IFNULL(SUM(pb.HMA), 0) AS TotalHMA
    FROM ProductionBatch pb LEFT JOIN MetalMaster mm ON mm.MetalId = pb.MetalId LEFT JOIN FurnaceMaster fm ON fm.FurnaceId = pb.FurnaceId
    WHERE 1 = 1
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND pb.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pb.PlantId, PlantId) > 0)
    GROUP BY DATE(pb.ProductionDate), DATE_FORMAT(pb.ProductionDate, '%d-%m-%Y')
    ORDER BY DATE(pb.ProductionDate);
END //

DROP PROCEDURE IF EXISTS GetMeltingSummaryData //
CREATE PROCEDURE GetMeltingSummaryData(IN `OperatorId` INT,
    IN `BatchId` INT,
    IN `Furnace` VARCHAR(500),
    IN `Shift` VARCHAR(500),
    IN `ProductiondateFrom` DATETIME,
    IN `ProductionDateTo` DATETIME,
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT ROW_NUMBER() OVER (ORDER BY pb.ProductionDate, pb.BatchId) AS SrNo, DATE_FORMAT(pb.ProductionDate, '%d-%m-%Y') AS ProductionDate, pb.ProductionDate AS ProductionDateOrderBy, pb.HeatNo, fm.FurnaceName AS Furnace, '' AS Shift, mm.MetalName, '' AS Melter, IFNULL(pb.HMA, 0) AS MoltenMetalQty, 0 AS CF, IFNULL((SELECT ROUND(SUM(cp.ProductionQty * IFNULL(c.NetWeight, 0)), 2) FROM CastingProduction cp LEFT JOIN CastingMaster c ON c.CastingId = cp.CastingId WHERE cp.BatchId = pb.BatchId AND cp.IsDeleted = 0), 0) AS TotalProductionWeight, IFNULL((SELECT ROUND(SUM(cp.OKQty * IFNULL(c.NetWeight, 0)), 2) FROM CastingProduction cp LEFT JOIN CastingMaster c ON c.CastingId = cp.CastingId WHERE cp.BatchId = pb.BatchId AND cp.IsDeleted = 0), 0) AS OKWeight, 0 AS IgnotQty, IFNULL((SELECT ROUND(SUM(r.Quantity * IFNULL(c.NetWeight, 0)), 2) FROM RejectionEntry r LEFT JOIN CastingMaster c ON c.CastingId = r.CastingId WHERE r.BatchId = pb.BatchId), 0) AS TotalRejWeightinKG, 0 AS Yield, 0 AS RejPer, 0 AS UnitConsumed, 0 AS UnitPerKg, IFNULL((SELECT SUM(b.ReturnQty) FROM BatchChargeConsumption b WHERE b.BatchId = pb.BatchId), 0) AS ReclaimedQtyinKG, IFNULL((SELECT SUM(b.LossKg) FROM BatchChargeConsumption b WHERE b.BatchId = pb.BatchId), 0) AS LossQtyinKG, '' AS MTime, pb.MetalId, pb.BatchId, fm.ShortCode AS FShortCode
    FROM ProductionBatch pb LEFT JOIN MetalMaster mm ON mm.MetalId = pb.MetalId LEFT JOIN FurnaceMaster fm ON fm.FurnaceId = pb.FurnaceId
    WHERE 1 = 1
      AND (IFNULL(Furnace, '') = '' OR FIND_IN_SET(pb.FurnaceId, Furnace) > 0)
      AND (IFNULL(ProductiondateFrom, '0001-01-01') < '1901-01-01' OR pb.ProductionDate >= DATE(ProductiondateFrom))
      AND (IFNULL(ProductionDateTo, '0001-01-01') < '1901-01-01' OR pb.ProductionDate < DATE_ADD(DATE(ProductionDateTo), INTERVAL 1 DAY))
      AND (IFNULL(BatchId, 0) = 0 OR pb.BatchId = BatchId)
      AND (IFNULL(ProductionDateTo, '0001-01-01') < '1901-01-01' OR pb.ProductionDate < DATE_ADD(DATE(ProductionDateTo), INTERVAL 1 DAY))
      AND pb.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pb.PlantId, PlantId) > 0)
    ORDER BY pb.ProductionDate, pb.BatchId;
END //

DROP PROCEDURE IF EXISTS GetFurnaceSummaryData //
CREATE PROCEDURE GetFurnaceSummaryData(IN `FurnaceId` INT,
    IN `EntityId` INT,
    IN `ProductiondateFrom` DATETIME,
    IN `ProductionDateTo` DATETIME)
BEGIN
    SELECT fm.FurnaceName, COUNT(*) AS TotalHeat, IFNULL(SUM(pb.HMA), 0) AS TotalHMA
    FROM ProductionBatch pb LEFT JOIN MetalMaster mm ON mm.MetalId = pb.MetalId LEFT JOIN FurnaceMaster fm ON fm.FurnaceId = pb.FurnaceId
    WHERE 1 = 1
      AND (IFNULL(FurnaceId, '') = '' OR FIND_IN_SET(pb.FurnaceId, FurnaceId) > 0)
      AND (IFNULL(ProductiondateFrom, '0001-01-01') < '1901-01-01' OR pb.ProductionDate >= DATE(ProductiondateFrom))
      AND (IFNULL(ProductionDateTo, '0001-01-01') < '1901-01-01' OR pb.ProductionDate < DATE_ADD(DATE(ProductionDateTo), INTERVAL 1 DAY))
      AND pb.EntityId = EntityId
      AND (IFNULL(ProductionDateTo, '0001-01-01') < '1901-01-01' OR pb.ProductionDate < DATE_ADD(DATE(ProductionDateTo), INTERVAL 1 DAY))
    GROUP BY fm.FurnaceName
    ORDER BY fm.FurnaceName;
END //

DROP PROCEDURE IF EXISTS Fetch_PlantWiseInventory //
CREATE PROCEDURE Fetch_PlantWiseInventory(IN `EntityId` INT,
    IN `CastingId` CHAR(36),
    IN `CastingName` VARCHAR(500),
    IN `CustomerId` CHAR(36),
    IN `MetalId` INT,
    IN `IsExclude` TINYINT(1))
BEGIN
    SELECT pl.PlantName, cm.CastingCode, cm.CastingName, SUM(cs.Qty) AS Qty FROM CastingStock cs JOIN CastingMaster cm ON cm.CastingId = cs.CastingId LEFT JOIN PlantMaster pl ON pl.PlantId = cs.PlantId
    WHERE cs.EntityId = EntityId AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cs.CastingId = CastingId) AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId) AND (IFNULL(MetalId, 0) = 0 OR cm.MetalId = MetalId) AND (IFNULL(IsExclude, 0) = 0 OR cs.Qty <> 0)
    GROUP BY pl.PlantName, cm.CastingCode, cm.CastingName
    ORDER BY pl.PlantName, cm.CastingName;
END //

DELIMITER ;
