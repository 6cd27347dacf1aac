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

-- Core boxes of the cores of the given castings or patterns (quoted ids, comma separated), with cores
-- per casting and the plant's core stock.
DROP PROCEDURE IF EXISTS FetchCoreByCastingIdByPouring //
CREATE PROCEDURE FetchCoreByCastingIdByPouring(IN CastingIdString LONGTEXT, IN PatternIdString LONGTEXT, IN BatchId BIGINT, IN PlantId BIGINT)
BEGIN
    DECLARE castings LONGTEXT DEFAULT TRIM(BOTH ',' FROM REPLACE(REPLACE(IFNULL(CastingIdString, ''), '''', ''), ' ', ''));
    DECLARE patterns LONGTEXT DEFAULT TRIM(BOTH ',' FROM REPLACE(REPLACE(IFNULL(PatternIdString, ''), '''', ''), ' ', ''));
    SELECT cb.CoreBoxName, cb.CoreBoxId AS CoreBoxID, CAST(c.NoOfCorePerCasting AS CHAR) AS Qty, CAST(c.NoOfCorePerCasting AS CHAR) AS CoreperCasting,
        c.NoOfCorePerCasting AS NoofCoreperCasting, CAST(c.NoOfCorePerCasting AS CHAR) AS ViewQty,
        CAST(IFNULL((SELECT SUM(cs.Qty) FROM CoreStock cs WHERE cs.CoreId = c.CoreId AND (IFNULL(PlantId, 0) = 0 OR cs.PlantId = PlantId)), 0) AS CHAR) AS Stock,
        c.CastingId, c.PatternId
    FROM CoreMaster c JOIN CoreBoxMaster cb ON cb.CoreId = c.CoreId AND cb.IsDeleted = 0
    WHERE c.IsDeleted = 0 AND ((castings <> '' AND FIND_IN_SET(c.CastingId, castings)) OR (patterns <> '' AND FIND_IN_SET(c.PatternId, patterns)))
    ORDER BY cb.CoreBoxName;
END //

-- M8: the heat lookups of the melting, pouring and heat screens and registers.

DROP PROCEDURE IF EXISTS FetchProductionBatchNo //
CREATE PROCEDURE FetchProductionBatchNo(IN EntityId BIGINT, IN PlantIdString VARCHAR(1000))
BEGIN
    SELECT b.BatchId, b.BatchNo, b.HeatNo, b.HMA FROM ProductionBatch b
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(b.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
    ORDER BY b.BatchId DESC;
END //

DROP PROCEDURE IF EXISTS GetBatchWisePorductionDetail //
CREATE PROCEDURE GetBatchWisePorductionDetail(IN BatchId BIGINT)
BEGIN
    SELECT b.EntryNo AS OurEntryNo, b.BatchNo AS Batchno, b.ProductionDate, CAST(b.MetalId AS CHAR) AS MetalID, b.Furnace, b.Shift,
        CAST(NULLIF(b.StartTime, '') AS DATETIME) AS StartTime, CAST(NULLIF(b.EndTime, '') AS DATETIME) AS EndTime
    FROM ProductionBatch b WHERE b.BatchId = BatchId;
END //

-- The molds in stock for the casting or pattern (all of the plant when both are empty), by pattern and mold type.
DROP PROCEDURE IF EXISTS GetPatternWiseMold //
CREATE PROCEDURE GetPatternWiseMold(IN BatchId BIGINT, IN PatternId CHAR(36), IN CastingId CHAR(36), IN EntityId INT, IN SandTypeId INT, IN IncldPlan INT, IN PlantId BIGINT)
BEGIN
    SELECT CONCAT(IFNULL(p.PatternCode, s.PatternId), ' / ', s.MoldingTypeId) AS Combi, CAST(SUM(s.Qty) AS CHAR) AS AvailableMold,
        s.SandTypeId, s.SandTypeId AS SandType, s.MoldingTypeId AS MoldTypeId, s.PatternId, NULL AS JobCardID,
        IF(EXISTS (SELECT 1 FROM CoreMaster cm WHERE cm.CastingId = s.CastingId AND cm.IsDeleted = 0), '1', '0') AS CoreConsume, s.CastingId AS Column1
    FROM MoldStock s LEFT JOIN PatternMaster p ON p.PatternId = s.PatternId
    WHERE s.EntityId = EntityId AND (PlantId = 0 OR s.PlantId = PlantId)
      AND (IFNULL(PatternId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR s.PatternId = PatternId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR s.CastingId = CastingId)
    GROUP BY s.PatternId, p.PatternCode, s.MoldingTypeId, s.SandTypeId, s.CastingId
    HAVING SUM(s.Qty) > 0 OR IncldPlan = 1;
END //

-- The castings a mold of the type gives: cavities, molds in stock and weights.
DROP PROCEDURE IF EXISTS FetchMoldCavity //
CREATE PROCEDURE FetchMoldCavity(IN IncldPlan INT, IN BatchId BIGINT, IN MoldTypeId CHAR(36), IN MetalId BIGINT, IN CastingId CHAR(36), IN PlantId BIGINT, IN IsEdit INT)
BEGIN
    SELECT c.CastingName, c.CastingCode, p.CavityCount AS Cavity,
        CAST(IFNULL((SELECT SUM(s.Qty) FROM MoldStock s WHERE s.PatternId = p.PatternId AND s.MoldingTypeId = MoldTypeId AND (PlantId = 0 OR s.PlantId = PlantId)), 0) * p.CavityCount AS SIGNED) AS AvailableCavity,
        c.NetWeight AS CastingNetWeight, c.GrossWeight,
        c.CastingId, p.PatternId,
        CAST(IFNULL((SELECT SUM(cs.Qty) FROM CastingStock cs WHERE cs.CastingId = c.CastingId AND (PlantId = 0 OR cs.PlantId = PlantId)), 0) AS SIGNED) AS CastingStock
    FROM PatternMaster p JOIN CastingMaster c ON c.CastingId = p.CastingId
    WHERE (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId)
      AND EXISTS (SELECT 1 FROM MoldStock s WHERE s.PatternId = p.PatternId AND s.MoldingTypeId = MoldTypeId)
    ORDER BY c.CastingName;
END //

DROP PROCEDURE IF EXISTS GetHeatNumbers //
CREATE PROCEDURE GetHeatNumbers(IN ProductionDate VARCHAR(50), IN EntityId BIGINT, IN PlantIdString VARCHAR(1000))
BEGIN
    SELECT b.BatchId, b.BatchNo, b.HeatNo, b.HMA FROM ProductionBatch b
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0
      AND (IFNULL(ProductionDate, '') = '' OR DATE(b.ProductionDate) = DATE(ProductionDate))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(b.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
    ORDER BY b.BatchId;
END //

-- The heat's general details with carbon, silicon and carbon equivalent from its achieved elements.
DROP PROCEDURE IF EXISTS GetHeatGeneralDetails //
CREATE PROCEDURE GetHeatGeneralDetails(IN BatchId INT, IN TabName INT)
BEGIN
    DECLARE v_C DECIMAL(18,4);
    DECLARE v_Si DECIMAL(18,4);
    SELECT CAST(NULLIF(r.ElementsAchieved1, '') AS DECIMAL(18,4)) INTO v_C FROM HeatElementReading r JOIN SpectroElement e ON e.ElementId = r.GradePrimeId
    WHERE r.BatchId = BatchId AND r.TabName = TabName AND e.ElementName IN ('C', 'Carbon') LIMIT 1;
    SELECT CAST(NULLIF(r.ElementsAchieved1, '') AS DECIMAL(18,4)) INTO v_Si FROM HeatElementReading r JOIN SpectroElement e ON e.ElementId = r.GradePrimeId
    WHERE r.BatchId = BatchId AND r.TabName = TabName AND e.ElementName IN ('Si', 'Silicon') LIMIT 1;
    SELECT b.BatchId AS batchID, b.BatchNo AS batchno, b.BatchType, IFNULL(m.MetalName, b.MetalName) AS GradeName, b.LogsheetNo, b.StartTime, b.EndTime, b.TimeDuration,
        (SELECT CAST(MIN(CAST(o.TimeDuration AS DECIMAL(18,2))) AS CHAR) FROM ProductionBatch o WHERE o.MetalId = b.MetalId AND IFNULL(o.TimeDuration, '') <> '') AS MinHeattime,
        (SELECT CAST(MAX(CAST(o.TimeDuration AS DECIMAL(18,2))) AS CHAR) FROM ProductionBatch o WHERE o.MetalId = b.MetalId AND IFNULL(o.TimeDuration, '') <> '') AS MaxHeattime,
        b.MeltingTemp, b.FirstBoxPouringTemp, b.LastBoxPouringTemp, b.Electricalreadingfrom, b.Electricalreadingto, b.Electricalreadingused,
        b.MeterMultiplicationFactor, b.ElectricMeterReadingUnitConsumed,
        CAST(v_C AS CHAR) AS CarbonPercentage, CAST(v_Si AS CHAR) AS SilicaPercentage, CAST(ROUND(v_C + v_Si / 3, 4) AS CHAR) AS CePercentage,
        b.HeatTimeReason, b.Remarks
    FROM ProductionBatch b LEFT JOIN MetalMaster m ON m.MetalId = b.MetalId
    WHERE b.BatchId = BatchId;
END //

-- The grade's elements (chemical, or physical when Tcitm is 1) with their limits and what the heat achieved.
DROP PROCEDURE IF EXISTS GetHeatElementDetails //
CREATE PROCEDURE GetHeatElementDetails(IN BatchId INT, IN TabName INT, IN Tcitm INT)
BEGIN
    SELECT b.BatchId, e.ElementId AS GradePrimeId, IFNULL(r.GradeSubId, 0) AS GradeSubId, e.ElementName AS ElementsName,
        CAST(g.MinValue AS CHAR) AS ElementsMin, CAST(g.MaxValue AS CHAR) AS ElementsMax, r.ElementsAchieved1, r.ElementsAchieved2,
        m.MetalName AS GradeName, r.HeatId1, r.HeatId2
    FROM ProductionBatch b
    JOIN MetalGradeProperty g ON g.MetalId = b.MetalId
    JOIN SpectroElement e ON e.ElementId = g.ElementId AND e.ElementType = IF(Tcitm = 1, 'Physical', 'Chemical')
    LEFT JOIN MetalMaster m ON m.MetalId = b.MetalId
    LEFT JOIN HeatElementReading r ON r.BatchId = b.BatchId AND r.TabName = TabName AND r.GradePrimeId = e.ElementId
    WHERE b.BatchId = BatchId
    ORDER BY e.DisplayOrder, e.ElementName;
END //

DROP PROCEDURE IF EXISTS UpdateHeatGeneralDetails //
CREATE PROCEDURE UpdateHeatGeneralDetails(IN BatchId INT, IN TabName INT, IN LogsheetNo VARCHAR(50), IN StartTime VARCHAR(50), IN EndTime VARCHAR(50),
    IN TimeDuration VARCHAR(50), IN MeltingTemp VARCHAR(50), IN FirstBoxPouringTemp VARCHAR(50), IN LastBoxPouringTemp VARCHAR(50),
    IN Electricalreadingfrom VARCHAR(50), IN Electricalreadingto VARCHAR(50), IN Electricalreadingused VARCHAR(50), IN MeterMultiplicationFactor VARCHAR(50),
    IN ElectricMeterReadingUnitConsumed VARCHAR(50), IN HeatTimeReason VARCHAR(500), IN Remarks VARCHAR(1000))
BEGIN
    UPDATE ProductionBatch b SET b.LogsheetNo = LogsheetNo, b.StartTime = StartTime, b.EndTime = EndTime, b.TimeDuration = TimeDuration,
        b.MeltingTemp = MeltingTemp, b.FirstBoxPouringTemp = FirstBoxPouringTemp, b.LastBoxPouringTemp = LastBoxPouringTemp,
        b.Electricalreadingfrom = Electricalreadingfrom, b.Electricalreadingto = Electricalreadingto, b.Electricalreadingused = Electricalreadingused,
        b.MeterMultiplicationFactor = MeterMultiplicationFactor, b.ElectricMeterReadingUnitConsumed = ElectricMeterReadingUnitConsumed,
        b.HeatTimeReason = HeatTimeReason, b.Remarks = Remarks, b.ModifiedOn = NOW()
    WHERE b.BatchId = BatchId;
END //

-- XmlGradeHeatProperty: a DataTable's XML, one GradeHeatPropertyChemMappingTable element per achieved element.
DROP PROCEDURE IF EXISTS UpdateHeatElementsDetails //
CREATE PROCEDURE UpdateHeatElementsDetails(IN TabName INT, IN BatchId INT, IN XmlGradeHeatProperty LONGTEXT)
BEGIN
    DECLARE v_Count INT DEFAULT ExtractValue(XmlGradeHeatProperty, 'count(//GradeHeatPropertyChemMappingTable)');
    DECLARE v_Index INT DEFAULT 1;
    DECLARE v_Row VARCHAR(100);
    WHILE v_Index <= v_Count DO
        SET v_Row = CONCAT('//GradeHeatPropertyChemMappingTable[', v_Index, ']/');
        REPLACE INTO HeatElementReading (BatchId, TabName, GradePrimeId, GradeSubId, ElementsAchieved1, ElementsAchieved2, HeatId1, HeatId2)
        VALUES (BatchId, TabName, CAST(ExtractValue(XmlGradeHeatProperty, CONCAT(v_Row, 'GradePrimeId')) AS SIGNED),
            CAST(IFNULL(NULLIF(ExtractValue(XmlGradeHeatProperty, CONCAT(v_Row, 'GradeSubId')), ''), '0') AS SIGNED),
            NULLIF(ExtractValue(XmlGradeHeatProperty, CONCAT(v_Row, 'ElementsAchieved1')), ''),
            NULLIF(ExtractValue(XmlGradeHeatProperty, CONCAT(v_Row, 'ElementsAchieved2')), ''),
            NULLIF(ExtractValue(XmlGradeHeatProperty, CONCAT(v_Row, 'HeatId1')), ''),
            NULLIF(ExtractValue(XmlGradeHeatProperty, CONCAT(v_Row, 'HeatId2')), ''));
        SET v_Index = v_Index + 1;
    END WHILE;
    UPDATE ProductionBatch b SET b.ModifiedOn = NOW() WHERE b.BatchId = BatchId AND v_Count > 0;
END //

-- The heats with castings in stock for a process (Tables[0]) and their castings (Tables[1]).
DROP PROCEDURE IF EXISTS GetHeatNumbersForProcessPerform //
CREATE PROCEDURE GetHeatNumbersForProcessPerform(IN EntityId BIGINT, IN PlantIdString VARCHAR(1000), IN ProcessId CHAR(36), IN InspAgainstFinalRej TINYINT(1))
BEGIN
    SELECT DISTINCT b.BatchId, b.BatchNo, b.HeatNo FROM ProductionBatch b
    JOIN CastingStock s ON s.HeatNo = b.HeatNo AND s.EntityId = b.EntityId
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0 AND s.Qty > 0
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(s.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(InspAgainstFinalRej, 0) = 0 OR s.Stage = 'FinalRejection')
    ORDER BY b.BatchId DESC;
    SELECT b.BatchId, s.CastingId, c.CastingName, s.Stage, s.Qty FROM ProductionBatch b
    JOIN CastingStock s ON s.HeatNo = b.HeatNo AND s.EntityId = b.EntityId
    LEFT JOIN CastingMaster c ON c.CastingId = s.CastingId
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0 AND s.Qty > 0
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(s.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(InspAgainstFinalRej, 0) = 0 OR s.Stage = 'FinalRejection');
END //

-- The heat (Tables[0]), what it consumed (Tables[1]) and, when asked, its castings (Tables[2]).
DROP PROCEDURE IF EXISTS GetMeltingLogSheet //
CREATE PROCEDURE GetMeltingLogSheet(IN BatchId INT, IN Active TINYINT(1), IN TotalCastingInLogSheet TINYINT(1))
BEGIN
    SELECT b.BatchId, b.BatchNo, b.HeatNo, b.ProductionDate, b.Furnace, b.Shift, b.Melter, IFNULL(m.MetalName, b.MetalName) AS MetalName, b.ChargeName,
        b.LogsheetNo, b.StartTime, b.EndTime, b.TimeDuration, b.MeltingTemp, b.FirstBoxPouringTemp, b.LastBoxPouringTemp, b.ElectricMeterReadingUnitConsumed
    FROM ProductionBatch b LEFT JOIN MetalMaster m ON m.MetalId = b.MetalId WHERE b.BatchId = BatchId;
    SELECT i.ItemName, c.Type, c.ChargingQty, c.ReturnQty, c.LossKg
    FROM BatchChargeConsumption c LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = c.PurchaseItemId WHERE c.BatchId = BatchId
    UNION ALL
    SELECT t.ItemName, 'C', t.ConsumptionQty, 0, 0 FROM MeltingTransaction t WHERE t.BatchId = BatchId;
    IF TotalCastingInLogSheet = 1 THEN
        SELECT cm.CastingName, cm.CastingCode, SUM(pc.ProdQnty) AS ProdQnty, SUM(pc.ProdQnty * pc.GrossWeight) AS PouredWeight
        FROM ProductionCasting pc LEFT JOIN CastingMaster cm ON cm.CastingId = pc.CastingId
        WHERE pc.BatchId = BatchId GROUP BY cm.CastingName, cm.CastingCode ORDER BY cm.CastingName;
    END IF;
END //

DROP PROCEDURE IF EXISTS GetHeatPropertyReading //
CREATE PROCEDURE GetHeatPropertyReading(IN BatchId INT)
BEGIN
    SELECT r.TabName, r.GradePrimeId, e.ElementName, e.ElementType, r.ElementsAchieved1, r.ElementsAchieved2, r.HeatId1, r.HeatId2
    FROM HeatElementReading r LEFT JOIN SpectroElement e ON e.ElementId = r.GradePrimeId
    WHERE r.BatchId = BatchId ORDER BY r.TabName, e.DisplayOrder, e.ElementName;
END //

-- The heats for the heat properties register: all, the 15 days up to ToDate, or the production date's; a heat code, casting or heat narrows them.
DROP PROCEDURE IF EXISTS GetHeatNo_HeatPropertiesEntry_Register //
CREATE PROCEDURE GetHeatNo_HeatPropertiesEntry_Register(IN EntityId INT, IN ToDate DATETIME, IN Before15Days TINYINT(1), IN ProductionDate DATETIME,
    IN FetchAll TINYINT(1), IN CastingId CHAR(36), IN HeatCode VARCHAR(100), IN BatchId BIGINT, IN PlantIdString VARCHAR(1000))
BEGIN
    SELECT b.BatchId, b.BatchNo, b.HeatNo, b.ProductionDate FROM ProductionBatch b
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0
      AND (FetchAll = 1
           OR (Before15Days = 1 AND DATE(b.ProductionDate) BETWEEN DATE(ToDate) - INTERVAL 15 DAY AND DATE(ToDate))
           OR (IFNULL(Before15Days, 0) = 0 AND DATE(b.ProductionDate) = DATE(ProductionDate)))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(b.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(BatchId, 0) = 0 OR b.BatchId = BatchId)
      AND (IFNULL(HeatCode, '') = '' OR b.HeatNo = HeatCode)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000'
           OR EXISTS (SELECT 1 FROM ProductionCasting c WHERE c.BatchId = b.BatchId AND c.CastingId = CastingId))
    ORDER BY b.BatchId DESC;
END //

-- The heats treated in the period (from 15 days before DateFrom when Before15Days is 1).
DROP PROCEDURE IF EXISTS GetHeatNo_HeatTreatment_Register //
CREATE PROCEDURE GetHeatNo_HeatTreatment_Register(IN EntityId INT, IN DateFrom DATETIME, IN DateTo DATETIME, IN Before15Days SMALLINT)
BEGIN
    SELECT DISTINCT b.BatchId, b.BatchNo, b.HeatNo FROM HeatTreatment h
    JOIN HeatTreatmentCasting c ON c.HeatTreatmentId = h.HeatTreatmentId
    JOIN ProductionBatch b ON b.BatchId = c.BatchId
    WHERE h.EntityId = EntityId AND h.IsDeleted = 0
      AND DATE(h.TreatmentDate) BETWEEN DATE(DateFrom) - INTERVAL IF(Before15Days = 1, 15, 0) DAY AND DATE(DateTo)
    ORDER BY b.BatchId DESC;
END //

-- The melting heats of the period with what each consumed, item by item.
DROP PROCEDURE IF EXISTS MeltingDetailDownload //
CREATE PROCEDURE MeltingDetailDownload(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT, IN OperatorId INT,
    IN BatchId INT, IN Furnace VARCHAR(200), IN Shift VARCHAR(50), IN AssemblyNotFetch TINYINT(1))
BEGIN
    SELECT b.BatchNo, b.HeatNo, b.ProductionDate, b.Furnace, b.Shift, b.Melter, b.MetalName, b.ChargeName, x.ItemName, x.Qty
    FROM ProductionBatch b
    JOIN (SELECT c.BatchId, i.ItemName, c.ChargingQty AS Qty FROM BatchChargeConsumption c LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = c.PurchaseItemId
          UNION ALL SELECT t.BatchId, t.ItemName, t.ConsumptionQty FROM MeltingTransaction t) x ON x.BatchId = b.BatchId
    LEFT JOIN MetalMaster m ON m.MetalId = b.MetalId
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0
      AND (DateFrom < '1900-01-01' OR DATE(b.ProductionDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(b.ProductionDate) <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(b.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(OperatorId, 0) = 0 OR b.OperatorId = OperatorId)
      AND (IFNULL(BatchId, 0) = 0 OR b.BatchId = BatchId)
      AND (IFNULL(Furnace, '') = '' OR b.Furnace = Furnace)
      AND (IFNULL(Shift, '') = '' OR b.Shift = Shift)
      AND (IFNULL(AssemblyNotFetch, 0) = 0 OR IFNULL(m.IsAssembly, 0) = 0)
    ORDER BY b.ProductionDate, b.BatchId, x.ItemName;
END //

DELIMITER ;
