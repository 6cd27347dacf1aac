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

-- Heat numbers (Parameter 1) or heat codes of the machine shop entries in the date range, of the casting when one is given.
DROP PROCEDURE IF EXISTS GetHeatCode_MachineShop_Register //
CREATE PROCEDURE GetHeatCode_MachineShop_Register(IN EntityId INT, IN DateFrom DATETIME, IN DateTo DATETIME, IN CastingId CHAR(36), IN Parameter INT)
BEGIN
    CALL FilterProcessPerform(EntityId, NULL, DateFrom, DateTo, CastingId, NULL, NULL, 0);
    SELECT DISTINCT IF(Parameter = 1, v.HeatNo, v.HeatCode) AS HeatCode
    FROM tmpProcessPerform t JOIN vwProcessPerform v ON v.MSProcessPerformID = t.MSProcessPerformID
    WHERE IFNULL(IF(Parameter = 1, v.HeatNo, v.HeatCode), '') <> ''
    ORDER BY 1;
END //

-- The same over every process-perform entry (machine shop and rework) of the process.
DROP PROCEDURE IF EXISTS GetHeatCode_ProcessPerform_Register //
CREATE PROCEDURE GetHeatCode_ProcessPerform_Register(IN EntityId INT, IN DateFrom DATETIME, IN DateTo DATETIME, IN CastingId CHAR(36),
    IN Parameter INT, IN ProcessId CHAR(36))
BEGIN
    SELECT DISTINCT IF(Parameter = 1, v.HeatNo, v.HeatCode) AS HeatCode
    FROM vwProcessPerform v
    WHERE v.EntityId = EntityId
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR v.ProcessDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR v.ProcessDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.CastingId = CastingId)
      AND (IFNULL(ProcessId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.ProcessId = ProcessId)
      AND IFNULL(IF(Parameter = 1, v.HeatNo, v.HeatCode), '') <> ''
    ORDER BY 1;
END //

-- The item's batches in the plant that hold stock or that the entry took from, with what it took (ConsumptionID '0' where nothing).
DROP PROCEDURE IF EXISTS GetMSConsumptionBatchDet //
CREATE PROCEDURE GetMSConsumptionBatchDet(IN PurchaseItemId CHAR(36), IN PlantId INT, IN ReferenceId CHAR(36), IN EntityId INT)
BEGIN
    SELECT IFNULL(c.ConsumptionBatchId, '0') AS ConsumptionID, s.RawBatchId AS stockbatchid, s.RawBatchId AS batchID, s.RawBatchNo,
        s.PurchaseItemId, s.BatchStock, s.UOM, IFNULL(c.ConsumptionQty, 0) AS ConsumptionQty, s.BatchStock + IFNULL(c.ConsumptionQty, 0) AS OldBatchStock
    FROM ItemBatchStock s
    LEFT JOIN ConsumptionBatchDetail c ON c.RawBatchId = s.RawBatchId AND c.ReferenceId = ReferenceId
    WHERE s.PurchaseItemId = PurchaseItemId
      AND (IFNULL(PlantId, 0) = 0 OR s.PlantId = PlantId)
      AND (IFNULL(EntityId, 0) = 0 OR s.EntityId = EntityId)
      AND (s.BatchStock > 0 OR c.ConsumptionBatchId IS NOT NULL)
    ORDER BY s.RawBatchId;
END //

-- Heat numbers of rejected castings: PageType 1 the machine shop's rejections, otherwise the foundry's rejection entries.
DROP PROCEDURE IF EXISTS GetRejectionHeatNo //
CREATE PROCEDURE GetRejectionHeatNo(IN EntityId INT, IN PageType INT)
BEGIN
    IF PageType = 1 THEN
        SELECT DISTINCT v.HeatNo FROM vwProcessPerform v
        WHERE v.EntityId = EntityId AND v.RejectedQty > 0 AND IFNULL(v.HeatNo, '') <> '' ORDER BY v.HeatNo;
    ELSE
        SELECT DISTINCT b.HeatNo FROM RejectionEntry r JOIN ProductionBatch b ON b.BatchId = r.BatchId
        WHERE r.EntityId = EntityId AND IFNULL(b.HeatNo, '') <> '' ORDER BY b.HeatNo;
    END IF;
END //

-- What kind of process it is (inspection, foundry return).
DROP PROCEDURE IF EXISTS CheckProcessType //
CREATE PROCEDURE CheckProcessType(IN ProcessId CHAR(36))
BEGIN
    SELECT pm.ProcessId, pm.ProcessName, pm.IsInspection, pm.IsFoundryReturn, pm.DepartmentId
    FROM ProcessMaster pm WHERE pm.ProcessId = ProcessId;
END //

-- Reports, charts and dashboards (M10)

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
    SELECT ROW_NUMBER() OVER (ORDER BY cm.CastingName) AS RowNo, cm.CastingCode, cm.CastingName, mm.MetalId, mm.MetalName, SUM(cp.ProdQnty) AS TotalQty, ROUND(SUM(cp.ProdQnty * IFNULL(cm.NetWeight, 0)), 2) AS TotalWeight, MAX(IFNULL(cm.NetWeight, 0)) AS PerPcWeight, SUM((cp.ProdQnty - cp.OkQnty)) AS RejQty, ROUND(SUM((cp.ProdQnty - cp.OkQnty) * IFNULL(cm.NetWeight, 0)), 2) AS Weight, cm.CastingId, '' AS FilePath
    FROM ProductionCasting cp JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(pb.MetalId, cm.MetalId) LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId 
    WHERE IFNULL(pb.IsDeleted, 0) = 0
      AND (IFNULL(Furnace, '') = '' OR FIND_IN_SET(pb.FurnaceId, Furnace) > 0)
      AND (IFNULL(Shift, '') = '' OR pb.Shift = Shift)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId)
      AND (IFNULL(MetalId, 0) = 0 OR IFNULL(pb.MetalId, cm.MetalId) = MetalId)
      AND pb.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pb.PlantId, PlantId) > 0)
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
    SELECT DATE_FORMAT(pb.ProductionDate, '%d-%m-%Y') AS ProductionDate, COUNT(DISTINCT cp.BatchId) AS NoOfHeat, SUM(cp.ProdQnty) AS ProductionQty, ROUND(SUM(cp.ProdQnty * IFNULL(cm.NetWeight, 0)), 2) AS TotalWeight, SUM((cp.ProdQnty - cp.OkQnty)) AS RejQty
    FROM ProductionCasting cp JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId
    WHERE IFNULL(pb.IsDeleted, 0) = 0 AND cp.CastingId = CastingId AND (IFNULL(MetalId, 0) = 0 OR IFNULL(pb.MetalId, cm.MetalId) = MetalId)
      AND (IFNULL(ProductionFromDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate >= DATE(ProductionFromDate)) AND (IFNULL(ProductionToDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate < DATE_ADD(DATE(ProductionToDate), INTERVAL 1 DAY))
    GROUP BY DATE(pb.ProductionDate), DATE_FORMAT(pb.ProductionDate, '%d-%m-%Y')
    ORDER BY DATE(pb.ProductionDate);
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
    SELECT pb.BatchNo, ROUND(SUM(cp.ProdQnty * IFNULL(cm.NetWeight, 0)), 2) AS TotalWeight, SUM(cp.ProdQnty) AS ProductionQty
    FROM ProductionCasting cp JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId
    WHERE IFNULL(pb.IsDeleted, 0) = 0 AND cp.CastingId = CastingId AND DATE(pb.ProductionDate) = DATE(ProductionDate) AND (IFNULL(MetalId, 0) = 0 OR IFNULL(pb.MetalId, cm.MetalId) = MetalId)
    GROUP BY pb.BatchNo;
END //

DROP PROCEDURE IF EXISTS GetMonthWiseProduction //
CREATE PROCEDURE GetMonthWiseProduction(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `IsProductionDate` TINYINT(1),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT YEAR(pb.ProductionDate) AS `Year`, MONTH(pb.ProductionDate) AS `Month`, DATE_FORMAT(pb.ProductionDate, '%b-%Y') AS MonthName, SUM(cp.ProdQnty) AS ProductionQty, SUM(cp.OkQnty) AS OKQty, SUM((cp.ProdQnty - cp.OkQnty)) AS RejectedQty, ROUND(SUM(cp.ProdQnty * IFNULL(cm.NetWeight, 0)), 2) AS TotalWeight
    FROM ProductionCasting cp JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(pb.MetalId, cm.MetalId) LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId 
    WHERE IFNULL(pb.IsDeleted, 0) = 0
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND pb.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pb.PlantId, PlantId) > 0)
    GROUP BY YEAR(pb.ProductionDate), MONTH(pb.ProductionDate), DATE_FORMAT(pb.ProductionDate, '%b-%Y')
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
    SELECT YEAR(pb.ProductionDate) AS `Year`, MONTH(pb.ProductionDate) AS `Month`, DATE_FORMAT(pb.ProductionDate, '%b-%Y') AS MonthName, SUM(cp.ProdQnty) AS ProductionQty, ROUND(SUM(cp.ProdQnty * IFNULL(cm.NetWeight, 0)), 2) AS TotalWeight
    FROM ProductionCasting cp JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(pb.MetalId, cm.MetalId) LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId 
    WHERE IFNULL(pb.IsDeleted, 0) = 0
      AND (IFNULL(MetalName, '') = '' OR mm.MetalName = MetalName)
      AND (IFNULL(MetalGroup, '') = '' OR mm.InvoiceGroup = MetalGroup)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(MetalId, 0) = 0 OR IFNULL(pb.MetalId, cm.MetalId) = MetalId)
      AND pb.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pb.PlantId, PlantId) > 0)
    GROUP BY YEAR(pb.ProductionDate), MONTH(pb.ProductionDate), DATE_FORMAT(pb.ProductionDate, '%b-%Y')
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
    SELECT YEAR(pb.ProductionDate) AS `Year`, MONTH(pb.ProductionDate) AS `Month`, DATE_FORMAT(pb.ProductionDate, '%b-%Y') AS MonthName, SUM(cp.ProdQnty) AS ProductionQty, SUM((cp.ProdQnty - cp.OkQnty)) AS RejectedQty, ROUND(IF(SUM(cp.ProdQnty) = 0, 0, SUM((cp.ProdQnty - cp.OkQnty)) * 100 / SUM(cp.ProdQnty)), 2) AS RejectionPer
    FROM ProductionCasting cp JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(pb.MetalId, cm.MetalId) LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId 
    WHERE IFNULL(pb.IsDeleted, 0) = 0
      AND (IFNULL(MetalName, '') = '' OR mm.MetalName = MetalName)
      AND (IFNULL(MetalGroup, '') = '' OR mm.InvoiceGroup = MetalGroup)
      AND (IFNULL(CustomerName, '') = '' OR cu.CustomerName LIKE CONCAT('%', CustomerName, '%'))
      AND (IFNULL(CustomerGroup, '') = '' OR cu.CustomerGroupId = CustomerGroup)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(MetalId, 0) = 0 OR IFNULL(pb.MetalId, cm.MetalId) = MetalId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId)
      AND pb.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pb.PlantId, PlantId) > 0)
    GROUP BY YEAR(pb.ProductionDate), MONTH(pb.ProductionDate), DATE_FORMAT(pb.ProductionDate, '%b-%Y')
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
    SELECT cm.CastingCode, cm.CastingName, SUM(cp.ProdQnty) AS ProductionQty, SUM((cp.ProdQnty - cp.OkQnty)) AS RejectedQty, ROUND(IF(SUM(cp.ProdQnty) = 0, 0, SUM((cp.ProdQnty - cp.OkQnty)) * 100 / SUM(cp.ProdQnty)), 2) AS RejectionPer
    FROM ProductionCasting cp JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(pb.MetalId, cm.MetalId) LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId 
    WHERE IFNULL(pb.IsDeleted, 0) = 0
      AND (IFNULL(MetalName, '') = '' OR mm.MetalName = MetalName)
      AND (IFNULL(MetalGroup, '') = '' OR mm.InvoiceGroup = MetalGroup)
      AND (IFNULL(CustomerName, '') = '' OR cu.CustomerName LIKE CONCAT('%', CustomerName, '%'))
      AND (IFNULL(CustomerGroup, '') = '' OR cu.CustomerGroupId = CustomerGroup)
      AND (IFNULL(ProductionMonth, 0) = 0 OR MONTH(pb.ProductionDate) = ProductionMonth)
      AND (IFNULL(StartYear, 0) = 0 OR YEAR(pb.ProductionDate) = StartYear)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(MetalID, 0) = 0 OR IFNULL(pb.MetalId, cm.MetalId) = MetalID)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId)
      AND pb.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pb.PlantId, PlantId) > 0)
    GROUP BY cm.CastingCode, cm.CastingName
    ORDER BY RejectedQty DESC;
END //

DROP PROCEDURE IF EXISTS GetGradeWiseProductionChart //
CREATE PROCEDURE GetGradeWiseProductionChart(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT mm.MetalName, SUM(cp.ProdQnty) AS ProductionQty, ROUND(SUM(cp.ProdQnty * IFNULL(cm.NetWeight, 0)), 2) AS TotalWeight
    FROM ProductionCasting cp JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(pb.MetalId, cm.MetalId) LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId 
    WHERE IFNULL(pb.IsDeleted, 0) = 0
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND pb.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pb.PlantId, PlantId) > 0)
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
    SELECT DATE_FORMAT(pb.ProductionDate, '%d-%m-%Y') AS `DATE`, ROUND(SUM(cp.ProdQnty * IFNULL(cm.NetWeight, 0)), 2) AS TotalProductionWeight
    FROM ProductionCasting cp JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(pb.MetalId, cm.MetalId) LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId 
    WHERE IFNULL(pb.IsDeleted, 0) = 0
      AND (IFNULL(Furncae, '') = '' OR FIND_IN_SET(pb.FurnaceId, Furncae) > 0)
      AND (IFNULL(Shift, '') = '' OR pb.Shift = Shift)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND pb.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pb.PlantId, PlantId) > 0)
    GROUP BY DATE(pb.ProductionDate), DATE_FORMAT(pb.ProductionDate, '%d-%m-%Y')
    ORDER BY DATE(pb.ProductionDate);
    SELECT fm.FurnaceName, ROUND(SUM(cp.ProdQnty * IFNULL(cm.NetWeight, 0)), 2) AS TotalProductionWeight FROM ProductionCasting cp JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN FurnaceMaster fm ON fm.FurnaceId = pb.FurnaceId
    WHERE IFNULL(pb.IsDeleted, 0) = 0 AND pb.EntityId = EntityId AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate >= DATE(StartDate)) AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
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
    SELECT cp.ProductionCastingId, pb.EntryNo, DATE(pb.ProductionDate) AS ProductionDate, pb.BatchNo, pb.HeatNo, cp.HeatCode, cm.CastingCode, cm.CastingName, mm.MetalName, cu.CustomerName, cp.ProdQnty, cp.OkQnty, (cp.ProdQnty - cp.OkQnty), ROUND(cp.ProdQnty * IFNULL(cm.NetWeight, 0), 2) AS TotalWeight
    FROM ProductionCasting cp JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(pb.MetalId, cm.MetalId) LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId 
    WHERE IFNULL(pb.IsDeleted, 0) = 0
      AND (IFNULL(Furnace, '') = '' OR FIND_IN_SET(pb.FurnaceId, Furnace) > 0)
      AND (IFNULL(Shift, '') = '' OR pb.Shift = Shift)
      AND (IFNULL(CustomerCode, '') = '' OR cu.CustomerCode = CustomerCode)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(DieId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.PatternId = DieId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId)
      AND (IFNULL(OperatorId, 0) = 0 OR pb.OperatorId = OperatorId)
      AND (IFNULL(MetalId, 0) = 0 OR IFNULL(pb.MetalId, cm.MetalId) = MetalId)
      AND (IFNULL(BatchId, 0) = 0 OR cp.BatchId = BatchId)
      AND (IFNULL(HeatCode, '') = '' OR cp.HeatCode = HeatCode)
      AND (IFNULL(MetalType, '') = '' OR mm.MetalType = MetalType)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId)
      AND pb.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pb.PlantId, PlantId) > 0)
    ORDER BY pb.ProductionDate, cp.ProductionCastingId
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
    FROM ProductionCasting cp JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(pb.MetalId, cm.MetalId) LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId 
    WHERE IFNULL(pb.IsDeleted, 0) = 0
      AND (IFNULL(Furnace, '') = '' OR FIND_IN_SET(pb.FurnaceId, Furnace) > 0)
      AND (IFNULL(Shift, '') = '' OR pb.Shift = Shift)
      AND (IFNULL(CustomerCode, '') = '' OR cu.CustomerCode = CustomerCode)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(DieId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.PatternId = DieId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId)
      AND (IFNULL(OperatorId, 0) = 0 OR pb.OperatorId = OperatorId)
      AND (IFNULL(MetalId, 0) = 0 OR IFNULL(pb.MetalId, cm.MetalId) = MetalId)
      AND (IFNULL(BatchId, 0) = 0 OR cp.BatchId = BatchId)
      AND (IFNULL(HeatCode, '') = '' OR cp.HeatCode = HeatCode)
      AND (IFNULL(MetalType, '') = '' OR mm.MetalType = MetalType)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId)
      AND pb.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pb.PlantId, PlantId) > 0);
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
    SELECT cp.ProductionCastingId, pb.EntryNo, DATE(pb.ProductionDate) AS ProductionDate, pb.BatchNo, pb.HeatNo, cp.HeatCode, cm.CastingCode, cm.CastingName, mm.MetalName, cu.CustomerName, cp.ProdQnty, cp.OkQnty, (cp.ProdQnty - cp.OkQnty), ROUND(cp.ProdQnty * IFNULL(cm.NetWeight, 0), 2) AS TotalWeight
    FROM ProductionCasting cp JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(pb.MetalId, cm.MetalId) LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId 
    WHERE IFNULL(pb.IsDeleted, 0) = 0
      AND (IFNULL(Furnace, '') = '' OR FIND_IN_SET(pb.FurnaceId, Furnace) > 0)
      AND (IFNULL(Shift, '') = '' OR pb.Shift = Shift)
      AND (IFNULL(CustomerCode, '') = '' OR cu.CustomerCode = CustomerCode)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(DieId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.PatternId = DieId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId)
      AND (IFNULL(OperatorId, 0) = 0 OR pb.OperatorId = OperatorId)
      AND (IFNULL(MetalId, 0) = 0 OR IFNULL(pb.MetalId, cm.MetalId) = MetalId)
      AND (IFNULL(BatchId, 0) = 0 OR cp.BatchId = BatchId)
      AND (IFNULL(HeatCode, '') = '' OR cp.HeatCode = HeatCode)
      AND (IFNULL(MetalType, '') = '' OR mm.MetalType = MetalType)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId)
      AND pb.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pb.PlantId, PlantId) > 0)
    ORDER BY pb.ProductionDate, cp.ProductionCastingId;
END //

DROP PROCEDURE IF EXISTS GetProductionDailyReport //
CREATE PROCEDURE GetProductionDailyReport(IN `DateFrom` DATETIME,
    IN `DateTo` DATETIME,
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT cp.ProductionCastingId, pb.EntryNo, DATE(pb.ProductionDate) AS ProductionDate, pb.BatchNo, pb.HeatNo, cp.HeatCode, cm.CastingCode, cm.CastingName, mm.MetalName, cu.CustomerName, cp.ProdQnty, cp.OkQnty, (cp.ProdQnty - cp.OkQnty), ROUND(cp.ProdQnty * IFNULL(cm.NetWeight, 0), 2) AS TotalWeight
    FROM ProductionCasting cp JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(pb.MetalId, cm.MetalId) LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId 
    WHERE IFNULL(pb.IsDeleted, 0) = 0
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR pb.ProductionDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR pb.ProductionDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND pb.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pb.PlantId, PlantId) > 0)
    ORDER BY pb.ProductionDate, cp.ProductionCastingId;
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
    SELECT IFNULL(SUM(cp.ProdQnty), 0) AS ProductionQty, IFNULL(SUM(cp.OkQnty), 0) AS OKQty, IFNULL(SUM((cp.ProdQnty - cp.OkQnty)), 0) AS RejectedQty, IFNULL(ROUND(SUM(cp.ProdQnty * IFNULL(cm.NetWeight, 0)), 2), 0) AS TotalWeight
    FROM ProductionCasting cp JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId
    WHERE IFNULL(pb.IsDeleted, 0) = 0 AND pb.EntityId = EntityId AND (IFNULL(Plant, '') = '' OR FIND_IN_SET(pb.PlantId, Plant) > 0)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate >= DATE(StartDate)) AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY));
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
        cm.CastingId, MAX(re.DieId) AS DieId, mm.MetalId, '' AS FilePath, cu.CustomerName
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
    SELECT DISTINCT pb.BatchId, pb.BatchNo FROM ProductionBatch pb LEFT JOIN ProductionCasting cp ON cp.BatchId = pb.BatchId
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
    SELECT ROW_NUMBER() OVER (ORDER BY pb.ProductionDate, pb.BatchId) AS SrNo, DATE_FORMAT(pb.ProductionDate, '%d-%m-%Y') AS ProductionDate, pb.ProductionDate AS ProductionDateOrderBy, pb.HeatNo, fm.FurnaceName AS Furnace, '' AS Shift, mm.MetalName, '' AS Melter, IFNULL(pb.HMA, 0) AS MoltenMetalQty, 0 AS CF, IFNULL((SELECT ROUND(SUM(cp.ProdQnty * IFNULL(c.NetWeight, 0)), 2) FROM ProductionCasting cp LEFT JOIN CastingMaster c ON c.CastingId = cp.CastingId WHERE cp.BatchId = pb.BatchId), 0) AS TotalProductionWeight, IFNULL((SELECT ROUND(SUM(cp.OkQnty * IFNULL(c.NetWeight, 0)), 2) FROM ProductionCasting cp LEFT JOIN CastingMaster c ON c.CastingId = cp.CastingId WHERE cp.BatchId = pb.BatchId), 0) AS OKWeight, 0 AS IgnotQty, IFNULL((SELECT ROUND(SUM(r.Quantity * IFNULL(c.NetWeight, 0)), 2) FROM RejectionEntry r LEFT JOIN CastingMaster c ON c.CastingId = r.CastingId WHERE r.BatchId = pb.BatchId), 0) AS TotalRejWeightinKG, 0 AS Yield, 0 AS RejPer, 0 AS UnitConsumed, 0 AS UnitPerKg, IFNULL((SELECT SUM(b.ReturnQty) FROM BatchChargeConsumption b WHERE b.BatchId = pb.BatchId), 0) AS ReclaimedQtyinKG, IFNULL((SELECT SUM(b.LossKg) FROM BatchChargeConsumption b WHERE b.BatchId = pb.BatchId), 0) AS LossQtyinKG, '' AS MTime, pb.MetalId, pb.BatchId, fm.ShortCode AS FShortCode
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

DROP PROCEDURE IF EXISTS Fetch_PendingProductionOrderWise //
CREATE PROCEDURE Fetch_PendingProductionOrderWise()
BEGIN
    SELECT IFNULL((SELECT IF(c.ConfigValue IN ('1', 'true', 'True'), 1, 0) FROM ConfigurationSetting c WHERE c.ConfigName = 'OrderWisePendingProduction' LIMIT 1), 0);
END //

DROP PROCEDURE IF EXISTS FetchISONo //
CREATE PROCEDURE FetchISONo(IN `PageCode` VARCHAR(500),
    IN `EntityId` INT)
BEGIN
    SELECT CONCAT_WS(':', MAX(IF(c.ConfigName = 'DocNo', c.ConfigValue, NULL)), MAX(IF(c.ConfigName = 'RevisionNo', c.ConfigValue, NULL)), MAX(IF(c.ConfigName = 'RevisionDate', c.ConfigValue, NULL)))
    FROM ConfigurationSetting c WHERE c.ConfigGroup = CONCAT('ISO_', PageCode) AND (c.EntityId = EntityId OR IFNULL(c.EntityId, 0) = 0);
END //

DROP PROCEDURE IF EXISTS FetchAllElements //
CREATE PROCEDURE FetchAllElements()
BEGIN
    SELECT e.ElementId, e.ElementName, e.ElementType, e.Seq FROM ElementMaster e ORDER BY e.ElementType, e.Seq;
END //

DROP PROCEDURE IF EXISTS GetDayWisePowerConsuption //
CREATE PROCEDURE GetDayWisePowerConsuption(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `Meters` VARCHAR(500),
    IN `IsDayWise` TINYINT(1),
    IN `IsAllMeter` TINYINT(1),
    IN `FinancialYear` VARCHAR(500),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT pm.MeterName, DATE_FORMAT(mr.ReadingDate, '%d-%m-%Y') AS ReadingDate, SUM(mr.ClosingReading - mr.OpeningReading) AS UnitConsumed
    FROM MeterReading mr JOIN PowerMeter pm ON pm.MeterId = mr.MeterId
    WHERE mr.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(mr.PlantId, PlantId) > 0) AND (IFNULL(IsAllMeter, 0) = 1 OR IFNULL(Meters, '') = '' OR FIND_IN_SET(mr.MeterId, Meters) > 0)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR mr.ReadingDate >= DATE(StartDate)) AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR mr.ReadingDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
    GROUP BY pm.MeterName, DATE(mr.ReadingDate), DATE_FORMAT(mr.ReadingDate, '%d-%m-%Y')
    ORDER BY DATE(mr.ReadingDate), pm.MeterName;
END //

DROP PROCEDURE IF EXISTS CastingWiseConsumption //
CREATE PROCEDURE CastingWiseConsumption(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `CastingId` CHAR(36),
    IN `IsHeatwise` TINYINT(1),
    IN `CastingName` VARCHAR(500))
BEGIN
    SELECT cm.CastingCode, cm.CastingName, IF(IFNULL(IsHeatwise, 0) = 1, pb.HeatNo, '') AS HeatNo, SUM(cp.ProdQnty) AS ProductionQty,
        ROUND(SUM(IFNULL((SELECT SUM(b.ChargingQty) FROM BatchChargeConsumption b WHERE b.BatchId = cp.BatchId), 0) * cp.ProdQnty * IFNULL(cm.NetWeight, 0) / NULLIF((SELECT SUM(c2.ProdQnty * IFNULL(m2.NetWeight, 0)) FROM ProductionCasting c2 LEFT JOIN CastingMaster m2 ON m2.CastingId = c2.CastingId WHERE c2.BatchId = cp.BatchId), 0)), 3) AS ConsumedQty
    FROM ProductionCasting cp JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId
    WHERE pb.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pb.PlantId, PlantId) > 0) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId) AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate >= DATE(StartDate)) AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
    GROUP BY cm.CastingCode, cm.CastingName, IF(IFNULL(IsHeatwise, 0) = 1, pb.HeatNo, '')
    ORDER BY cm.CastingName;
END //

DROP PROCEDURE IF EXISTS ForgingReport //
CREATE PROCEDURE ForgingReport(IN `EntityId` INT,
    IN `Month` INT,
    IN `Year` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT cm.CastingCode, cm.CastingName, SUM(cp.ProdQnty) AS ProductionQty, SUM(cp.OkQnty) AS OKQty FROM ProductionCasting cp JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId
    WHERE pb.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pb.PlantId, PlantId) > 0) AND (IFNULL(`Month`, 0) = 0 OR MONTH(pb.ProductionDate) = `Month`) AND (IFNULL(`Year`, 0) = 0 OR YEAR(pb.ProductionDate) = `Year`)
    GROUP BY cm.CastingCode, cm.CastingName ORDER BY cm.CastingName;
END //

DROP PROCEDURE IF EXISTS GetPendingProduction //
CREATE PROCEDURE GetPendingProduction(IN `IsOrderWise` TINYINT(1),
    IN `OrderWisePouring` TINYINT(1),
    IN `DieId` CHAR(36),
    IN `CastingId` CHAR(36),
    IN `MetalId` INT,
    IN `MetalType` VARCHAR(500),
    IN `OrderNo` VARCHAR(500),
    IN `CastingName` VARCHAR(500),
    IN `CustomerId` CHAR(36),
    IN `PatternId` CHAR(36),
    IN `MoldlineId` CHAR(36),
    IN `CustomerOrderId` CHAR(36),
    IN `Priority` INT,
    IN `SandTypeId` INT,
    IN `Core` INT,
    IN `AvailPattern` TINYINT(1),
    IN `Active` TINYINT(1),
    IN `IncludeSaftyStock` TINYINT(1),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `IsExcessReport` TINYINT(1),
    IN `ShowAll` TINYINT(1),
    IN `ExcludeScheduleOrder` TINYINT(1),
    IN `IsCustomerWiseGrouping` TINYINT(1),
    IN `ExcludePendingQty` TINYINT(1),
    IN `OrderApprovalRequire` TINYINT(1),
    IN `MoldPlanAuto` TINYINT(1),
    IN `IncludePreviousDayPlanning` TINYINT(1),
    IN `PatternTypeId` INT)
BEGIN
    SELECT cm.CastingCode, cm.CastingName, mm.MetalName, cu.CustomerName, SUM(ot.Qty) AS OrderQty, SUM(IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0), 0)) AS DispatchQty, IFNULL((SELECT SUM(s.Qty) FROM CastingStock s WHERE s.CastingId = ot.CastingId AND s.EntityId = om.EntityId), 0) AS StockQty, GREATEST(SUM(ot.Qty) - SUM(IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0), 0)) - IFNULL((SELECT SUM(s.Qty) FROM CastingStock s WHERE s.CastingId = ot.CastingId AND s.EntityId = om.EntityId), 0), 0) AS PendingProductionQty
    FROM OrderMaster om JOIN OrderTrans ot ON ot.OrderID = om.OrderID LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = om.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(ot.MetalId, cm.MetalId)
    WHERE om.IsDeleted = 0 AND om.IsCancel = 0
      AND (IFNULL(CustomerOrderId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR om.OrderUniqueId = CustomerOrderId)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR ot.DeliveryDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR ot.DeliveryDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(OrderNo, '') = '' OR om.CustomerOrderNo LIKE CONCAT('%', OrderNo, '%'))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ot.CastingId = CastingId)
      AND (IFNULL(MetalId, 0) = 0 OR IFNULL(ot.MetalId, cm.MetalId) = MetalId)
      AND (IFNULL(MetalType, '') = '' OR mm.MetalType = MetalType)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR om.CustomerId = CustomerId)
      AND om.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(om.PlantId, PlantId) > 0)
    GROUP BY ot.CastingId, om.EntityId, cm.CastingCode, cm.CastingName, mm.MetalName, cu.CustomerName
    ORDER BY cm.CastingName;
END //

DROP PROCEDURE IF EXISTS GetPendingProductionWithAssembly //
CREATE PROCEDURE GetPendingProductionWithAssembly(IN `IsOrderWise` TINYINT(1),
    IN `OrderWisePouring` TINYINT(1),
    IN `DieId` CHAR(36),
    IN `CastingId` CHAR(36),
    IN `MetalId` INT,
    IN `MetalType` VARCHAR(500),
    IN `OrderNo` VARCHAR(500),
    IN `CastingName` VARCHAR(500),
    IN `CustomerId` CHAR(36),
    IN `PatternId` CHAR(36),
    IN `MoldlineId` CHAR(36),
    IN `CustomerOrderId` CHAR(36),
    IN `Priority` INT,
    IN `SandTypeId` INT,
    IN `Core` INT,
    IN `AvailPattern` TINYINT(1),
    IN `Active` TINYINT(1),
    IN `IncludeSaftyStock` TINYINT(1),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `IsExcessReport` TINYINT(1),
    IN `ShowAll` TINYINT(1),
    IN `ExcludeScheduleOrder` TINYINT(1),
    IN `IsCustomerWiseGrouping` TINYINT(1),
    IN `ExcludePendingQty` TINYINT(1),
    IN `Parameter` INT,
    IN `OrderApprovalRequire` TINYINT(1),
    IN `MoldPlanAuto` TINYINT(1),
    IN `IncludePreviousDayPlanning` TINYINT(1),
    IN `PatternTypeId` INT)
BEGIN
    SELECT cm.CastingCode, cm.CastingName, mm.MetalName, cu.CustomerName, SUM(ot.Qty) AS OrderQty, SUM(IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0), 0)) AS DispatchQty, IFNULL((SELECT SUM(s.Qty) FROM CastingStock s WHERE s.CastingId = ot.CastingId AND s.EntityId = om.EntityId), 0) AS StockQty, GREATEST(SUM(ot.Qty) - SUM(IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0), 0)) - IFNULL((SELECT SUM(s.Qty) FROM CastingStock s WHERE s.CastingId = ot.CastingId AND s.EntityId = om.EntityId), 0), 0) AS PendingProductionQty
    FROM OrderMaster om JOIN OrderTrans ot ON ot.OrderID = om.OrderID LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = om.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(ot.MetalId, cm.MetalId)
    WHERE om.IsDeleted = 0 AND om.IsCancel = 0
      AND (IFNULL(CustomerOrderId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR om.OrderUniqueId = CustomerOrderId)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR ot.DeliveryDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR ot.DeliveryDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(OrderNo, '') = '' OR om.CustomerOrderNo LIKE CONCAT('%', OrderNo, '%'))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ot.CastingId = CastingId)
      AND (IFNULL(MetalId, 0) = 0 OR IFNULL(ot.MetalId, cm.MetalId) = MetalId)
      AND (IFNULL(MetalType, '') = '' OR mm.MetalType = MetalType)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR om.CustomerId = CustomerId)
      AND om.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(om.PlantId, PlantId) > 0)
    GROUP BY ot.CastingId, om.EntityId, cm.CastingCode, cm.CastingName, mm.MetalName, cu.CustomerName
    ORDER BY cm.CastingName;
END //

DROP PROCEDURE IF EXISTS GetPendingProduction_ScheduleBal //
CREATE PROCEDURE GetPendingProduction_ScheduleBal(IN `IsOrderWise` TINYINT(1),
    IN `OrderWisePouring` TINYINT(1),
    IN `DieId` CHAR(36),
    IN `CastingId` CHAR(36),
    IN `MetalId` INT,
    IN `MetalType` VARCHAR(500),
    IN `OrderNo` VARCHAR(500),
    IN `CastingName` VARCHAR(500),
    IN `CustomerId` CHAR(36),
    IN `PatternId` CHAR(36),
    IN `MoldlineId` CHAR(36),
    IN `CustomerOrderId` CHAR(36),
    IN `Priority` INT,
    IN `SandTypeId` INT,
    IN `Core` INT,
    IN `AvailPattern` TINYINT(1),
    IN `Active` TINYINT(1),
    IN `IncludeSaftyStock` TINYINT(1),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `StartDate` DATETIME,
    IN `EndDate` DATETIME)
BEGIN
    SELECT cm.CastingCode, cm.CastingName, mm.MetalName, cu.CustomerName, SUM(ot.Qty) AS OrderQty, SUM(IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0), 0)) AS DispatchQty, IFNULL((SELECT SUM(s.Qty) FROM CastingStock s WHERE s.CastingId = ot.CastingId AND s.EntityId = om.EntityId), 0) AS StockQty, GREATEST(SUM(ot.Qty) - SUM(IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0), 0)) - IFNULL((SELECT SUM(s.Qty) FROM CastingStock s WHERE s.CastingId = ot.CastingId AND s.EntityId = om.EntityId), 0), 0) AS PendingProductionQty
    FROM OrderMaster om JOIN OrderTrans ot ON ot.OrderID = om.OrderID LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = om.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(ot.MetalId, cm.MetalId)
    WHERE om.IsDeleted = 0 AND om.IsCancel = 0
      AND (IFNULL(CustomerOrderId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR om.OrderUniqueId = CustomerOrderId)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR ot.DeliveryDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR ot.DeliveryDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(OrderNo, '') = '' OR om.CustomerOrderNo LIKE CONCAT('%', OrderNo, '%'))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ot.CastingId = CastingId)
      AND (IFNULL(MetalId, 0) = 0 OR IFNULL(ot.MetalId, cm.MetalId) = MetalId)
      AND (IFNULL(MetalType, '') = '' OR mm.MetalType = MetalType)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR om.CustomerId = CustomerId)
      AND om.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(om.PlantId, PlantId) > 0)
    GROUP BY ot.CastingId, om.EntityId, cm.CastingCode, cm.CastingName, mm.MetalName, cu.CustomerName
    ORDER BY cm.CastingName;
END //

DROP PROCEDURE IF EXISTS GetPendingProductionCustomerWise //
CREATE PROCEDURE GetPendingProductionCustomerWise(IN `IsOrderWise` TINYINT(1),
    IN `OrderWisePouring` TINYINT(1),
    IN `DieId` CHAR(36),
    IN `CastingId` CHAR(36),
    IN `MetalId` INT,
    IN `MetalType` VARCHAR(500),
    IN `OrderNo` VARCHAR(500),
    IN `CastingName` VARCHAR(500),
    IN `CustomerId` CHAR(36),
    IN `PatternId` CHAR(36),
    IN `MoldlineId` CHAR(36),
    IN `CustomerOrderId` CHAR(36),
    IN `Priority` INT,
    IN `SandTypeId` INT,
    IN `Core` INT,
    IN `AvailPattern` TINYINT(1),
    IN `Active` TINYINT(1),
    IN `IncludeSaftyStock` TINYINT(1),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `OrderApprovalRequire` TINYINT(1),
    IN `MoldPlanAuto` TINYINT(1),
    IN `IncludePreviousDayPlanning` TINYINT(1),
    IN `PatternTypeId` INT)
BEGIN
    SELECT cu.CustomerName, SUM(ot.Qty) AS OrderQty, SUM(IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0), 0)) AS DispatchQty, 0 AS StockQty, GREATEST(SUM(ot.Qty) - SUM(IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0), 0)) - 0, 0) AS PendingProductionQty
    FROM OrderMaster om JOIN OrderTrans ot ON ot.OrderID = om.OrderID LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = om.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(ot.MetalId, cm.MetalId)
    WHERE om.IsDeleted = 0 AND om.IsCancel = 0
      AND (IFNULL(CustomerOrderId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR om.OrderUniqueId = CustomerOrderId)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR ot.DeliveryDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR ot.DeliveryDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ot.CastingId = CastingId)
      AND (IFNULL(MetalId, 0) = 0 OR IFNULL(ot.MetalId, cm.MetalId) = MetalId)
      AND (IFNULL(MetalType, '') = '' OR mm.MetalType = MetalType)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR om.CustomerId = CustomerId)
      AND om.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(om.PlantId, PlantId) > 0)
    GROUP BY om.CustomerId, cu.CustomerName
    ORDER BY cu.CustomerName;
END //

DROP PROCEDURE IF EXISTS GetPurchaseOrderSummary //
CREATE PROCEDURE GetPurchaseOrderSummary(IN `CustomerOrderId` CHAR(36),
    IN `PrintDesc` TINYINT(1),
    IN `EntityId` BIGINT)
BEGIN
    SELECT pom.PurchaseOrderId, pom.PONo, pom.OrderDate, su.CustomerName AS SupplierName, pom.SupplierAddress, su.GST AS SupplierGST, pom.CurrencySymbol, IFNULL(pom.CreatedBy, 0) AS CreatedBy, 0 AS IsImport, 'Purchase Order' AS ReportTitle FROM PurchaseOrderMaster pom LEFT JOIN CustomerMaster su ON su.CustomerId = pom.SupplierId WHERE pom.PurchaseOrderId = CustomerOrderId AND pom.EntityId = EntityId;
    SELECT co.NameOfOrganization, co.Address, co.GSTNo, co.EmailId, co.MobileNo FROM CompanyMaster co WHERE co.EntityId = EntityId;
    SELECT ROW_NUMBER() OVER (ORDER BY pot.PurchaseOrderTransId) AS SrNo, pim.ItemCode, IF(IFNULL(PrintDesc, 0) = 1, CONCAT(pim.ItemName, IFNULL(CONCAT(' ', pim.Remarks), '')), pim.ItemName) AS ItemName, um.UOM, pot.Qty, pot.Rate, ROUND(pot.Qty * pot.Rate, 2) AS Amount
    FROM PurchaseOrderTrans pot LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = pot.PurchaseItemId LEFT JOIN UOMMaster um ON um.UOMId = IFNULL(pot.UOMId, pim.UOMId) WHERE pot.PurchaseOrderId = CustomerOrderId;
    SELECT '' AS ChargeName, 0 AS ChargeAmount FROM PurchaseOrderMaster pom WHERE 1 = 0;
    SELECT '' AS TaxName, 0 AS TaxAmount FROM PurchaseOrderMaster pom WHERE 1 = 0;
    SELECT ROUND(SUM(pot.Qty * pot.Rate), 2) AS TotalAmount FROM PurchaseOrderTrans pot WHERE pot.PurchaseOrderId = CustomerOrderId;
    SELECT '' AS Tolerance FROM PurchaseOrderMaster pom WHERE 1 = 0;
    SELECT '' AS Scrap FROM PurchaseOrderMaster pom WHERE 1 = 0;
    SELECT GROUP_CONCAT(DISTINCT pit.Indent_Code) AS IndentCode FROM PurchaseOrderTrans pot JOIN PurchaseIndentTrans pt ON pt.IndentTransID = pot.IndentTransID JOIN PurchaseIndentMaster pit ON pit.IndentID = pt.IndentID WHERE pot.PurchaseOrderId = CustomerOrderId HAVING IndentCode IS NOT NULL;
    SELECT '' AS QuotationNo FROM PurchaseOrderMaster pom WHERE 1 = 0;
    SELECT pom.PONo, pom.OrderDate FROM PurchaseOrderMaster pom WHERE pom.PurchaseOrderId = CustomerOrderId;
    SELECT '' AS Terms FROM PurchaseOrderMaster pom WHERE 1 = 0;
END //

DROP PROCEDURE IF EXISTS GetMinMaxPropertyOfMetalOrCasting //
CREATE PROCEDURE GetMinMaxPropertyOfMetalOrCasting(IN `MetalId` INT,
    IN `CastingId` CHAR(36))
BEGIN
    IF EXISTS (SELECT 1 FROM CastingGradeProperty g WHERE g.CastingId = CastingId) THEN
        SELECT e.ElementId AS ChemicalMetalElementId, e.ElementName AS Name, g.MinValue AS Minimum, g.MaxValue AS Maximum, e.Seq AS SqNo FROM CastingGradeProperty g JOIN ElementMaster e ON e.ElementId = g.ElementId WHERE g.CastingId = CastingId AND e.ElementType = 'Chemical' ORDER BY e.Seq;
        SELECT e.ElementId AS MechanicalMetalElementId, e.ElementName AS Name, g.MinValue AS Minimum, g.MaxValue AS Maximum, e.Seq AS SqNo FROM CastingGradeProperty g JOIN ElementMaster e ON e.ElementId = g.ElementId WHERE g.CastingId = CastingId AND e.ElementType = 'Mechanical' ORDER BY e.Seq;
    ELSE
        SELECT e.ElementId AS ChemicalMetalElementId, e.ElementName AS Name, g.MinValue AS Minimum, g.MaxValue AS Maximum, e.Seq AS SqNo FROM MetalGradeProperty g JOIN ElementMaster e ON e.ElementId = g.ElementId WHERE g.MetalId = MetalId AND e.ElementType = 'Chemical' ORDER BY e.Seq;
        SELECT e.ElementId AS MechanicalMetalElementId, e.ElementName AS Name, g.MinValue AS Minimum, g.MaxValue AS Maximum, e.Seq AS SqNo FROM MetalGradeProperty g JOIN ElementMaster e ON e.ElementId = g.ElementId WHERE g.MetalId = MetalId AND e.ElementType = 'Mechanical' ORDER BY e.Seq;
    END IF;
END //

-- M9: castings, production, rejection

DROP PROCEDURE IF EXISTS GetMaterialProductionConsumptionReport //
CREATE PROCEDURE GetMaterialProductionConsumptionReport(IN CastingId CHAR(36), IN MetalId INT, IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT b.BatchId, b.BatchNo, b.HeatNo, b.ProductionDate, m.MetalName, c.CastingCode, c.CastingName, SUM(cp.OKQty) AS ProducedQty, SUM(cp.Weight) AS ProducedWeight,
           (SELECT GROUP_CONCAT(CONCAT(pi.ItemName, ': ', bc.ChargingQty - bc.ReturnQty) ORDER BY pi.ItemName SEPARATOR ', ')
            FROM BatchChargeConsumption bc LEFT JOIN PurchaseItemMaster pi ON pi.PurchaseItemID = bc.PurchaseItemId WHERE bc.BatchId = b.BatchId) AS MaterialConsumed,
           (SELECT SUM(bc.ChargingQty - bc.ReturnQty) FROM BatchChargeConsumption bc WHERE bc.BatchId = b.BatchId) AS ConsumedQty
    FROM CastingProduction cp JOIN ProductionBatch b ON b.BatchId = cp.BatchId LEFT JOIN CastingMaster c ON c.CastingId = cp.CastingId LEFT JOIN MetalMaster m ON m.MetalId = b.MetalId
    WHERE cp.EntityId = EntityId AND cp.IsDeleted = 0 AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId) AND (IFNULL(MetalId, 0) = 0 OR b.MetalId = MetalId)
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR cp.ProductionDate >= DATE(DateFrom)) AND (DateTo IS NULL OR DateTo < '1901-01-01' OR cp.ProductionDate < DATE(DateTo) + INTERVAL 1 DAY) AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cp.PlantId, PlantId) > 0)
    GROUP BY b.BatchId, b.BatchNo, b.HeatNo, b.ProductionDate, m.MetalName, c.CastingCode, c.CastingName
    ORDER BY b.ProductionDate DESC, b.BatchNo, c.CastingCode;
END //

-- M9: rejection reports and charts over RejectionDetailView (rejection entries with their casting, batch, reason and process)

CREATE OR REPLACE VIEW RejectionDetailView AS
SELECT re.RejectionId, re.RejectionDate, re.BatchId, b.BatchNo, IFNULL(b.ProductionDate, re.RejectionDate) AS ProductionDate, b.FurnaceId, re.HeatNo, re.HeatCode,
       re.CastingId, c.CastingCode, c.CastingName, c.CustomerId, cu.CustomerName, c.MetalId, m.MetalName, m.MetalType, m.InvoiceGroup AS MetalGroup, c.PatternId,
       re.ReasonId, r.ReasonName, re.Quantity AS RejQty, re.Quantity * c.NetWeight AS RejWeight, re.ProcessId, pm.ProcessName, re.MachineId, re.OperatorId AS EmployeeId,
       re.Status, re.PageType, re.EntityId, re.PlantId
FROM RejectionEntry re
LEFT JOIN ProductionBatch b ON b.BatchId = re.BatchId
LEFT JOIN CastingMaster c ON c.CastingId = re.CastingId
LEFT JOIN CustomerMaster cu ON cu.CustomerId = c.CustomerId
LEFT JOIN MetalMaster m ON m.MetalId = c.MetalId
LEFT JOIN ReasonMaster r ON r.ReasonId = re.ReasonId
LEFT JOIN ProcessMaster pm ON pm.ProcessId = re.ProcessId
WHERE re.IsDeleted = 0;

DROP PROCEDURE IF EXISTS GetRejectionWithOnHoldReasonReport //
CREATE PROCEDURE GetRejectionWithOnHoldReasonReport(IN CustomerId CHAR(36), IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN Furnace VARCHAR(200), IN Shift VARCHAR(200), IN MetalId INT, IN EmployeeId INT, IN IsProductionDate TINYINT(1), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200), IN MetalType VARCHAR(100), IN ComponentId CHAR(36), IN HeatCode VARCHAR(50), IN BatchId INT, IN isInhouse INT)
BEGIN
    SELECT v.CastingId, v.CastingCode, v.CastingName, v.ReasonId, v.ReasonName, v.Status, SUM(v.RejQty) AS RejQty, SUM(v.RejWeight) AS RejWeight
    FROM RejectionDetailView v
    WHERE v.EntityId = EntityId AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.CustomerId = CustomerId) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR v.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(Furnace, '') = '' OR FIND_IN_SET(v.FurnaceId, Furnace) > 0)
      AND (IFNULL(Shift, '') = '' OR EXISTS (SELECT 1 FROM CastingProduction cp WHERE cp.BatchId = v.BatchId AND cp.CastingId = v.CastingId AND FIND_IN_SET(cp.ShiftId, Shift) > 0))
      AND (IFNULL(MetalId, 0) = 0 OR v.MetalId = MetalId) AND (IFNULL(EmployeeId, 0) = 0 OR v.EmployeeId = EmployeeId)
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR IF(IsProductionDate, v.ProductionDate, v.RejectionDate) >= DATE(DateFrom))
      AND (DateTo IS NULL OR DateTo < '1901-01-01' OR IF(IsProductionDate, v.ProductionDate, v.RejectionDate) < DATE(DateTo) + INTERVAL 1 DAY)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(v.PlantId, PlantId) > 0) AND (IFNULL(MetalType, '') = '' OR v.MetalType = MetalType)
      AND (IFNULL(ComponentId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR EXISTS (SELECT 1 FROM CastingComponent cc WHERE cc.CastingId = v.CastingId AND cc.PartId = ComponentId))
      AND (IFNULL(HeatCode, '') = '' OR v.HeatCode = HeatCode OR v.HeatNo = HeatCode) AND (IFNULL(BatchId, 0) = 0 OR v.BatchId = BatchId)
      AND (IFNULL(isInhouse, 0) = 0 OR IFNULL(v.PageType, '') NOT IN ('MachineShop', 'JobWork', 'Core'))
    GROUP BY v.CastingId, v.CastingCode, v.CastingName, v.ReasonId, v.ReasonName, v.Status
    ORDER BY v.CastingCode, v.Status, v.ReasonName;
END //

DROP PROCEDURE IF EXISTS GetProcessWiseRejectionReport //
CREATE PROCEDURE GetProcessWiseRejectionReport(IN CustomerId CHAR(36), IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN Furnace VARCHAR(200), IN Shift VARCHAR(200), IN MetalId INT, IN EmployeeId INT, IN IsProductionDate TINYINT(1), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200), IN MetalType VARCHAR(100), IN ComponentId CHAR(36), IN HeatCode VARCHAR(50), IN BatchId INT, IN isInhouse INT)
BEGIN
    SELECT v.ProcessId, IFNULL(v.ProcessName, 'Foundry') AS ProcessName, SUM(v.RejQty) AS RejQty, SUM(v.RejWeight) AS RejWeight
    FROM RejectionDetailView v
    WHERE v.EntityId = EntityId AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.CustomerId = CustomerId) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR v.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(Furnace, '') = '' OR FIND_IN_SET(v.FurnaceId, Furnace) > 0)
      AND (IFNULL(Shift, '') = '' OR EXISTS (SELECT 1 FROM CastingProduction cp WHERE cp.BatchId = v.BatchId AND cp.CastingId = v.CastingId AND FIND_IN_SET(cp.ShiftId, Shift) > 0))
      AND (IFNULL(MetalId, 0) = 0 OR v.MetalId = MetalId) AND (IFNULL(EmployeeId, 0) = 0 OR v.EmployeeId = EmployeeId)
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR IF(IsProductionDate, v.ProductionDate, v.RejectionDate) >= DATE(DateFrom))
      AND (DateTo IS NULL OR DateTo < '1901-01-01' OR IF(IsProductionDate, v.ProductionDate, v.RejectionDate) < DATE(DateTo) + INTERVAL 1 DAY)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(v.PlantId, PlantId) > 0) AND (IFNULL(MetalType, '') = '' OR v.MetalType = MetalType)
      AND (IFNULL(ComponentId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR EXISTS (SELECT 1 FROM CastingComponent cc WHERE cc.CastingId = v.CastingId AND cc.PartId = ComponentId))
      AND (IFNULL(HeatCode, '') = '' OR v.HeatCode = HeatCode OR v.HeatNo = HeatCode) AND (IFNULL(BatchId, 0) = 0 OR v.BatchId = BatchId)
      AND (IFNULL(isInhouse, 0) = 0 OR IFNULL(v.PageType, '') NOT IN ('MachineShop', 'JobWork', 'Core'))
    GROUP BY v.ProcessId, v.ProcessName ORDER BY ProcessName;
    SELECT v.ProcessId, IFNULL(v.ProcessName, 'Foundry') AS ProcessName, v.ReasonId, v.ReasonName, SUM(v.RejQty) AS RejQty, SUM(v.RejWeight) AS RejWeight
    FROM RejectionDetailView v
    WHERE v.EntityId = EntityId AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.CustomerId = CustomerId) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR v.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(Furnace, '') = '' OR FIND_IN_SET(v.FurnaceId, Furnace) > 0)
      AND (IFNULL(Shift, '') = '' OR EXISTS (SELECT 1 FROM CastingProduction cp WHERE cp.BatchId = v.BatchId AND cp.CastingId = v.CastingId AND FIND_IN_SET(cp.ShiftId, Shift) > 0))
      AND (IFNULL(MetalId, 0) = 0 OR v.MetalId = MetalId) AND (IFNULL(EmployeeId, 0) = 0 OR v.EmployeeId = EmployeeId)
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR IF(IsProductionDate, v.ProductionDate, v.RejectionDate) >= DATE(DateFrom))
      AND (DateTo IS NULL OR DateTo < '1901-01-01' OR IF(IsProductionDate, v.ProductionDate, v.RejectionDate) < DATE(DateTo) + INTERVAL 1 DAY)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(v.PlantId, PlantId) > 0) AND (IFNULL(MetalType, '') = '' OR v.MetalType = MetalType)
      AND (IFNULL(ComponentId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR EXISTS (SELECT 1 FROM CastingComponent cc WHERE cc.CastingId = v.CastingId AND cc.PartId = ComponentId))
      AND (IFNULL(HeatCode, '') = '' OR v.HeatCode = HeatCode OR v.HeatNo = HeatCode) AND (IFNULL(BatchId, 0) = 0 OR v.BatchId = BatchId)
      AND (IFNULL(isInhouse, 0) = 0 OR IFNULL(v.PageType, '') NOT IN ('MachineShop', 'JobWork', 'Core'))
    GROUP BY v.ProcessId, v.ProcessName, v.ReasonId, v.ReasonName ORDER BY ProcessName, v.ReasonName;
END //

DROP PROCEDURE IF EXISTS GetItemWiseRejectionReport //
CREATE PROCEDURE GetItemWiseRejectionReport(IN CustomerId CHAR(36), IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN Furnace VARCHAR(200), IN Shift VARCHAR(200), IN MetalId INT, IN EmployeeId INT, IN IsProductionDate TINYINT(1), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200), IN MetalType VARCHAR(100), IN ComponentId CHAR(36), IN HeatCode VARCHAR(50), IN BatchId INT, IN isInhouse INT)
BEGIN
    SELECT t.*, ROUND(t.RejQty * 100 / NULLIF(t.ProductionQty, 0), 2) AS RejectionPercentage
    FROM (SELECT v.CastingId, v.CastingCode, v.CastingName, MIN(v.MetalName) AS MetalName, SUM(v.RejQty) AS RejQty, SUM(v.RejWeight) AS RejWeight,
                 IFNULL((SELECT SUM(cp.ProductionQty) FROM CastingProduction cp WHERE cp.CastingId = v.CastingId AND cp.EntityId = EntityId AND cp.IsDeleted = 0
            AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR cp.ProductionDate >= DATE(DateFrom))
            AND (DateTo IS NULL OR DateTo < '1901-01-01' OR cp.ProductionDate < DATE(DateTo) + INTERVAL 1 DAY)), 0) AS ProductionQty
          FROM RejectionDetailView v
          WHERE v.EntityId = EntityId AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.CustomerId = CustomerId) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR v.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(Furnace, '') = '' OR FIND_IN_SET(v.FurnaceId, Furnace) > 0)
      AND (IFNULL(Shift, '') = '' OR EXISTS (SELECT 1 FROM CastingProduction cp WHERE cp.BatchId = v.BatchId AND cp.CastingId = v.CastingId AND FIND_IN_SET(cp.ShiftId, Shift) > 0))
      AND (IFNULL(MetalId, 0) = 0 OR v.MetalId = MetalId) AND (IFNULL(EmployeeId, 0) = 0 OR v.EmployeeId = EmployeeId)
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR IF(IsProductionDate, v.ProductionDate, v.RejectionDate) >= DATE(DateFrom))
      AND (DateTo IS NULL OR DateTo < '1901-01-01' OR IF(IsProductionDate, v.ProductionDate, v.RejectionDate) < DATE(DateTo) + INTERVAL 1 DAY)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(v.PlantId, PlantId) > 0) AND (IFNULL(MetalType, '') = '' OR v.MetalType = MetalType)
      AND (IFNULL(ComponentId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR EXISTS (SELECT 1 FROM CastingComponent cc WHERE cc.CastingId = v.CastingId AND cc.PartId = ComponentId))
      AND (IFNULL(HeatCode, '') = '' OR v.HeatCode = HeatCode OR v.HeatNo = HeatCode) AND (IFNULL(BatchId, 0) = 0 OR v.BatchId = BatchId)
      AND (IFNULL(isInhouse, 0) = 0 OR IFNULL(v.PageType, '') NOT IN ('MachineShop', 'JobWork', 'Core'))
          GROUP BY v.CastingId, v.CastingCode, v.CastingName) t
    ORDER BY t.CastingCode;
END //

DROP PROCEDURE IF EXISTS GetSandTypeWiseReport //
CREATE PROCEDURE GetSandTypeWiseReport(IN CustomerId CHAR(36), IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN Furnace VARCHAR(200), IN Shift VARCHAR(200), IN MetalId INT, IN EmployeeId INT, IN IsProductionDate TINYINT(1), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200), IN MetalType VARCHAR(100), IN ComponentId CHAR(36), IN HeatCode VARCHAR(50), IN BatchId INT, IN isInhouse INT, IN SandTypeId INT, IN PatternId CHAR(36))
BEGIN
    SELECT v.PatternId, p.PatternCode, (SELECT MIN(ms.SandTypeId) FROM MoldStock ms WHERE ms.PatternId = v.PatternId) AS SandTypeId, SUM(v.RejQty) AS RejQty, SUM(v.RejWeight) AS RejWeight
    FROM RejectionDetailView v LEFT JOIN PatternMaster p ON p.PatternId = v.PatternId
    WHERE v.EntityId = EntityId AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.CustomerId = CustomerId) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR v.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(Furnace, '') = '' OR FIND_IN_SET(v.FurnaceId, Furnace) > 0)
      AND (IFNULL(Shift, '') = '' OR EXISTS (SELECT 1 FROM CastingProduction cp WHERE cp.BatchId = v.BatchId AND cp.CastingId = v.CastingId AND FIND_IN_SET(cp.ShiftId, Shift) > 0))
      AND (IFNULL(MetalId, 0) = 0 OR v.MetalId = MetalId) AND (IFNULL(EmployeeId, 0) = 0 OR v.EmployeeId = EmployeeId)
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR IF(IsProductionDate, v.ProductionDate, v.RejectionDate) >= DATE(DateFrom))
      AND (DateTo IS NULL OR DateTo < '1901-01-01' OR IF(IsProductionDate, v.ProductionDate, v.RejectionDate) < DATE(DateTo) + INTERVAL 1 DAY)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(v.PlantId, PlantId) > 0) AND (IFNULL(MetalType, '') = '' OR v.MetalType = MetalType)
      AND (IFNULL(ComponentId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR EXISTS (SELECT 1 FROM CastingComponent cc WHERE cc.CastingId = v.CastingId AND cc.PartId = ComponentId))
      AND (IFNULL(HeatCode, '') = '' OR v.HeatCode = HeatCode OR v.HeatNo = HeatCode) AND (IFNULL(BatchId, 0) = 0 OR v.BatchId = BatchId)
      AND (IFNULL(isInhouse, 0) = 0 OR IFNULL(v.PageType, '') NOT IN ('MachineShop', 'JobWork', 'Core')) AND (IFNULL(PatternId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.PatternId = PatternId) AND (IFNULL(SandTypeId, 0) = 0 OR EXISTS (SELECT 1 FROM MoldStock ms WHERE ms.PatternId = v.PatternId AND ms.SandTypeId = CAST(SandTypeId AS CHAR)))
    GROUP BY v.PatternId, p.PatternCode ORDER BY p.PatternCode;
    SELECT v.PatternId, p.PatternCode, v.ReasonId, v.ReasonName, SUM(v.RejQty) AS RejQty, SUM(v.RejWeight) AS RejWeight
    FROM RejectionDetailView v LEFT JOIN PatternMaster p ON p.PatternId = v.PatternId
    WHERE v.EntityId = EntityId AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.CustomerId = CustomerId) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR v.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(Furnace, '') = '' OR FIND_IN_SET(v.FurnaceId, Furnace) > 0)
      AND (IFNULL(Shift, '') = '' OR EXISTS (SELECT 1 FROM CastingProduction cp WHERE cp.BatchId = v.BatchId AND cp.CastingId = v.CastingId AND FIND_IN_SET(cp.ShiftId, Shift) > 0))
      AND (IFNULL(MetalId, 0) = 0 OR v.MetalId = MetalId) AND (IFNULL(EmployeeId, 0) = 0 OR v.EmployeeId = EmployeeId)
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR IF(IsProductionDate, v.ProductionDate, v.RejectionDate) >= DATE(DateFrom))
      AND (DateTo IS NULL OR DateTo < '1901-01-01' OR IF(IsProductionDate, v.ProductionDate, v.RejectionDate) < DATE(DateTo) + INTERVAL 1 DAY)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(v.PlantId, PlantId) > 0) AND (IFNULL(MetalType, '') = '' OR v.MetalType = MetalType)
      AND (IFNULL(ComponentId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR EXISTS (SELECT 1 FROM CastingComponent cc WHERE cc.CastingId = v.CastingId AND cc.PartId = ComponentId))
      AND (IFNULL(HeatCode, '') = '' OR v.HeatCode = HeatCode OR v.HeatNo = HeatCode) AND (IFNULL(BatchId, 0) = 0 OR v.BatchId = BatchId)
      AND (IFNULL(isInhouse, 0) = 0 OR IFNULL(v.PageType, '') NOT IN ('MachineShop', 'JobWork', 'Core')) AND (IFNULL(PatternId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.PatternId = PatternId) AND (IFNULL(SandTypeId, 0) = 0 OR EXISTS (SELECT 1 FROM MoldStock ms WHERE ms.PatternId = v.PatternId AND ms.SandTypeId = CAST(SandTypeId AS CHAR)))
    GROUP BY v.PatternId, p.PatternCode, v.ReasonId, v.ReasonName ORDER BY p.PatternCode, v.ReasonName;
END //

DROP PROCEDURE IF EXISTS GetAllRejectionReport //
CREATE PROCEDURE GetAllRejectionReport(IN EntityId INT)
BEGIN
    SELECT v.RejectionId, v.RejectionDate, v.BatchNo, v.HeatNo, v.CastingCode, v.CastingName, v.MetalName, v.ReasonName, v.ProcessName, v.Status, v.RejQty, v.RejWeight
    FROM RejectionDetailView v WHERE v.EntityId = EntityId ORDER BY v.RejectionDate DESC, v.RejectionId DESC;
END //

DROP PROCEDURE IF EXISTS GetMonthWiseRejectionAndReasonReport //
CREATE PROCEDURE GetMonthWiseRejectionAndReasonReport(IN StartDate DATETIME, IN EndDate DATETIME, IN CastingId CHAR(36), IN MetalId INT, IN MetalGroup VARCHAR(100), IN IsProductionDate TINYINT(1), IN EntityId INT, IN BatchId INT, IN HeatCode VARCHAR(50), IN PlantId VARCHAR(200), IN ComponentId CHAR(36), IN IsMachining TINYINT(1))
BEGIN
    SELECT t.Month, t.RejQty, t.RejWeight,
           IFNULL((SELECT SUM(cp.ProductionQty) FROM CastingProduction cp JOIN CastingMaster c ON c.CastingId = cp.CastingId
                   WHERE cp.EntityId = EntityId AND cp.IsDeleted = 0 AND DATE_FORMAT(cp.ProductionDate, '%Y-%m') = t.Month
                     AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId) AND (IFNULL(MetalId, 0) = 0 OR c.MetalId = MetalId)), 0) AS ProductionQty
    FROM (SELECT DATE_FORMAT(IF(IsProductionDate, v.ProductionDate, v.RejectionDate), '%Y-%m') AS Month, SUM(v.RejQty) AS RejQty, SUM(v.RejWeight) AS RejWeight
          FROM RejectionDetailView v
          WHERE v.EntityId = EntityId AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.CastingId = CastingId) AND (IFNULL(MetalId, 0) = 0 OR v.MetalId = MetalId) AND (IFNULL(MetalGroup, '') = '' OR v.MetalGroup = MetalGroup)
      AND (StartDate IS NULL OR StartDate < '1901-01-01' OR IF(IsProductionDate, v.ProductionDate, v.RejectionDate) >= DATE(StartDate))
      AND (EndDate IS NULL OR EndDate < '1901-01-01' OR IF(IsProductionDate, v.ProductionDate, v.RejectionDate) < DATE(EndDate) + INTERVAL 1 DAY)
      AND (IFNULL(BatchId, 0) = 0 OR v.BatchId = BatchId) AND (IFNULL(HeatCode, '') = '' OR v.HeatCode = HeatCode OR v.HeatNo = HeatCode)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(v.PlantId, PlantId) > 0)
      AND (IFNULL(ComponentId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR EXISTS (SELECT 1 FROM CastingComponent cc WHERE cc.CastingId = v.CastingId AND cc.PartId = ComponentId))
      AND (IFNULL(v.PageType, '') = 'MachineShop') = (IsMachining = 1)
          GROUP BY DATE_FORMAT(IF(IsProductionDate, v.ProductionDate, v.RejectionDate), '%Y-%m')) t
    ORDER BY t.Month;
    SELECT DATE_FORMAT(IF(IsProductionDate, v.ProductionDate, v.RejectionDate), '%Y-%m') AS Month, v.ReasonId, v.ReasonName, SUM(v.RejQty) AS RejQty, SUM(v.RejWeight) AS RejWeight
    FROM RejectionDetailView v
    WHERE v.EntityId = EntityId AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.CastingId = CastingId) AND (IFNULL(MetalId, 0) = 0 OR v.MetalId = MetalId) AND (IFNULL(MetalGroup, '') = '' OR v.MetalGroup = MetalGroup)
      AND (StartDate IS NULL OR StartDate < '1901-01-01' OR IF(IsProductionDate, v.ProductionDate, v.RejectionDate) >= DATE(StartDate))
      AND (EndDate IS NULL OR EndDate < '1901-01-01' OR IF(IsProductionDate, v.ProductionDate, v.RejectionDate) < DATE(EndDate) + INTERVAL 1 DAY)
      AND (IFNULL(BatchId, 0) = 0 OR v.BatchId = BatchId) AND (IFNULL(HeatCode, '') = '' OR v.HeatCode = HeatCode OR v.HeatNo = HeatCode)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(v.PlantId, PlantId) > 0)
      AND (IFNULL(ComponentId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR EXISTS (SELECT 1 FROM CastingComponent cc WHERE cc.CastingId = v.CastingId AND cc.PartId = ComponentId))
      AND (IFNULL(v.PageType, '') = 'MachineShop') = (IsMachining = 1)
    GROUP BY DATE_FORMAT(IF(IsProductionDate, v.ProductionDate, v.RejectionDate), '%Y-%m'), v.ReasonId, v.ReasonName
    ORDER BY Month, v.ReasonName;
END //

DROP PROCEDURE IF EXISTS CoreRejReport //
CREATE PROCEDURE CoreRejReport(IN MachineId CHAR(36), IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN FromDate DATETIME, IN ToDate DATETIME, IN PlantId VARCHAR(200), IN EntityId INT, IN ShellFlag TINYINT(1), IN IsUsedForProduction TINYINT(1), IN IsSummary TINYINT(1))
BEGIN
    SELECT IF(IsSummary, NULL, MIN(v.RejectionDate)) AS RejectionDate, v.CastingId, v.CastingCode, v.CastingName, IF(IsSummary, NULL, v.ReasonName) AS ReasonName,
           SUM(v.RejQty) AS RejQty
    FROM RejectionDetailView v
    WHERE v.EntityId = EntityId AND v.PageType = 'Core' AND (IFNULL(MachineId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.MachineId = MachineId) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR v.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (FromDate IS NULL OR FromDate < '1901-01-01' OR v.RejectionDate >= DATE(FromDate)) AND (ToDate IS NULL OR ToDate < '1901-01-01' OR v.RejectionDate < DATE(ToDate) + INTERVAL 1 DAY)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(v.PlantId, PlantId) > 0)
      AND (IFNULL(IsUsedForProduction, 0) = 0 OR EXISTS (SELECT 1 FROM CoreStock cs WHERE cs.CastingId = v.CastingId AND cs.UsedForProduction = 1))
    GROUP BY v.CastingId, v.CastingCode, v.CastingName, IF(IsSummary, NULL, v.ReasonName), IF(IsSummary, NULL, v.RejectionId)
    ORDER BY v.CastingCode, RejectionDate;
END //

DROP PROCEDURE IF EXISTS GetJobWorkRejectionItemWise //
CREATE PROCEDURE GetJobWorkRejectionItemWise(IN StartDate DATETIME, IN EndDate DATETIME, IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN CustomerId CHAR(36), IN MetalId INT, IN JobId BIGINT, IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT v.CastingId, v.CastingCode, v.CastingName, v.MetalName, v.ReasonName, SUM(v.RejQty) AS RejQty, SUM(v.RejWeight) AS RejWeight
    FROM RejectionDetailView v
    WHERE v.EntityId = EntityId AND v.PageType = 'JobWork' AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.CastingId = CastingId) AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.CustomerId = CustomerId)
      AND (IFNULL(CastingName, '') = '' OR v.CastingName LIKE CONCAT('%', CastingName, '%')) AND (IFNULL(MetalId, 0) = 0 OR v.MetalId = MetalId)
      AND (IFNULL(JobId, 0) = 0 OR v.BatchId = JobId)
      AND (StartDate IS NULL OR StartDate < '1901-01-01' OR v.RejectionDate >= DATE(StartDate)) AND (EndDate IS NULL OR EndDate < '1901-01-01' OR v.RejectionDate < DATE(EndDate) + INTERVAL 1 DAY)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(v.PlantId, PlantId) > 0)
    GROUP BY v.CastingId, v.CastingCode, v.CastingName, v.MetalName, v.ReasonName
    ORDER BY v.CastingCode, v.ReasonName;
END //

-- M9: castings to plan

DROP PROCEDURE IF EXISTS GetPlanningCasting //
CREATE PROCEDURE GetPlanningCasting(IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT DISTINCT c.CastingId, c.CastingName, c.CastingCode FROM OrderMaster o JOIN OrderTrans ot ON ot.OrderID = o.OrderID JOIN CastingMaster c ON c.CastingId = ot.CastingId
    WHERE o.EntityId = EntityId AND o.IsDeleted = 0 AND o.IsCancel = 0 AND o.IsShortClose = 0 AND ot.IsShortClose = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(o.PlantId, PlantId) > 0)
    ORDER BY c.CastingName;
END //

-- M9: process standard times and machine-shop consumption batches

DROP PROCEDURE IF EXISTS Fetch_TimeDuration //
CREATE PROCEDURE Fetch_TimeDuration(IN CastingId CHAR(36), IN MetalId INT, IN ProcessId CHAR(36), IN MachineId CHAR(36))
BEGIN
    SELECT t.SetupTime, t.SetupTimeSec, t.Duration, t.DurationSec, t.LoadingUnloadingTime, t.LoadingUnloadingTimeSec, t.NoofPartProduce, t.NoOfUnloadingProduce
    FROM CastingProcessTime t
    WHERE t.CastingId = CastingId AND t.ProcessId = ProcessId AND (t.MetalId = 0 OR t.MetalId = MetalId)
      AND (t.MachineId = '00000000-0000-0000-0000-000000000000' OR t.MachineId = MachineId)
    ORDER BY (t.MachineId = MachineId) DESC, (t.MetalId = MetalId) DESC
    LIMIT 1;
END //

DELIMITER ;
