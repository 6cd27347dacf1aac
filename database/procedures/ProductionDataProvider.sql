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
    SELECT DISTINCT m.MetalId, m.MetalName FROM ProductionBatch b JOIN MetalMaster m ON m.MetalId = b.MetalId WHERE b.EntityId = EntityId AND b.IsDeleted = 0 ORDER BY m.MetalName;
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

-- The heat lookups of the melting, pouring and heat screens and registers.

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

-- The heat (Tables[0]), what it consumed (Tables[1]) and its castings (Tables[2]: totals when asked, else one row per casting poured).
DROP PROCEDURE IF EXISTS GetMeltingLogSheet //
CREATE PROCEDURE GetMeltingLogSheet(IN BatchId INT, IN Active TINYINT(1), IN TotalCastingInLogSheet TINYINT(1))
BEGIN
    SELECT b.BatchId, b.BatchNo, b.HeatNo, b.ProductionDate, b.Furnace, b.Shift, b.Melter, IFNULL(m.MetalName, b.MetalName) AS MetalName, b.ChargeName,
        b.LogsheetNo, b.StartTime, b.EndTime, b.TimeDuration, b.MeltingTemp, b.FirstBoxPouringTemp, b.LastBoxPouringTemp, b.ElectricMeterReadingUnitConsumed, b.CreatedBy
    FROM ProductionBatch b LEFT JOIN MetalMaster m ON m.MetalId = b.MetalId WHERE b.BatchId = BatchId;
    SELECT i.ItemName, c.Type, c.ChargingQty, c.ReturnQty, c.LossKg
    FROM BatchChargeConsumption c LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = c.PurchaseItemId WHERE c.BatchId = BatchId
    UNION ALL
    SELECT t.ItemName, 'C', t.ConsumptionQty, 0, 0 FROM MeltingTransaction t WHERE t.BatchId = BatchId;
    IF TotalCastingInLogSheet = 1 THEN
        SELECT cm.CastingName, cm.CastingCode, SUM(pc.ProdQnty) AS ProdQnty, SUM(pc.ProdQnty * pc.GrossWeight) AS PouredWeight
        FROM ProductionCasting pc LEFT JOIN CastingMaster cm ON cm.CastingId = pc.CastingId
        WHERE pc.BatchId = BatchId GROUP BY cm.CastingName, cm.CastingCode ORDER BY cm.CastingName;
    ELSE
        -- One row per casting poured; the export spreads each over its pours (molds of Cavity castings).
        SELECT ROW_NUMBER() OVER (ORDER BY pc.ProductionCastingId) AS SrNo, pc.CastingId, cm.CastingName, cm.CastingCode, pc.ProdQnty DIV GREATEST(pc.Cavity, 1) AS PourQty, pc.Cavity,
            pc.ProdQnty AS ProductionQty, IFNULL(cm.NetWeight, pc.NetWeight) AS CastingNetWeight, pc.GrossWeight, ROUND(pc.ProdQnty * IFNULL(cm.NetWeight, pc.NetWeight), 2) AS TotalWeight,
            ROUND(pc.ProdQnty * pc.GrossWeight, 2) AS TotalWeight2
        FROM ProductionCasting pc LEFT JOIN CastingMaster cm ON cm.CastingId = pc.CastingId WHERE pc.BatchId = BatchId;
    END IF;
    -- The export's further tables: return material (Tables[3]) and tappings (Tables[4]) of the heat; no register keeps
    -- return material sent back to the furnace, ingots or deoxidants (Tables[5] to [7]).
    SELECT i.ItemName, c.ReturnQty FROM BatchChargeConsumption c LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = c.PurchaseItemId WHERE c.BatchId = BatchId AND c.Type = 'R';
    SELECT t.SrNo, t.TappingTime, t.TappingQty, t.TappingTemp FROM MeltingTapping t WHERE t.BatchId = BatchId ORDER BY t.SrNo;
    SELECT '' AS ItemName, 0 AS Qty FROM DUAL WHERE FALSE;
    SELECT '' AS ItemName, 0 AS Qty FROM DUAL WHERE FALSE;
    SELECT '' AS ItemName, 0 AS Qty FROM DUAL WHERE FALSE;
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
        WHERE r.EntityId = EntityId AND r.IsDeleted = 0 AND IFNULL(b.HeatNo, '') <> '' ORDER BY b.HeatNo;
    END IF;
END //

-- What kind of process it is (inspection, foundry return).
DROP PROCEDURE IF EXISTS CheckProcessType //
CREATE PROCEDURE CheckProcessType(IN ProcessId CHAR(36))
BEGIN
    SELECT pm.ProcessId, pm.ProcessName, pm.IsInspection, pm.IsFoundryReturn, pm.DepartmentId
    FROM ProcessMaster pm WHERE pm.ProcessId = ProcessId;
END //

-- Reports, charts and dashboards

-- Casting production as the production reports read it: castings poured in a heat (ProductionCasting) and castings made by
-- die production (CastingProduction), each with its date, entry number, entity, plant, metal, furnace and shift.
CREATE OR REPLACE VIEW CastingProductionView AS
SELECT c.BatchId, c.CastingId, c.ProdQnty, c.OkQnty, b.ProductionDate, b.EntryNo, b.EntityId, b.PlantId, b.MetalId, b.FurnaceId, b.Shift, b.IsDeleted
FROM ProductionCasting c JOIN ProductionBatch b ON b.BatchId = c.BatchId
UNION ALL
SELECT d.BatchId, d.CastingId, d.ProductionQty, d.OKQty, d.ProductionDate, d.EntryNo, d.EntityId, d.PlantId, IFNULL(d.MetalId, b.MetalId), b.FurnaceId, b.Shift, d.IsDeleted
FROM CastingProduction d LEFT JOIN ProductionBatch b ON b.BatchId = d.BatchId //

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
    FROM CastingProductionView cp LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(cp.MetalId, cm.MetalId) LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId 
    WHERE IFNULL(cp.IsDeleted, 0) = 0
      AND (IFNULL(Furnace, '') = '' OR FIND_IN_SET(cp.FurnaceId, Furnace) > 0)
      AND (IFNULL(Shift, '') = '' OR cp.Shift = Shift)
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
    SELECT DATE_FORMAT(cp.ProductionDate, '%d-%m-%Y') AS ProductionDate, COUNT(DISTINCT cp.BatchId) AS NoOfHeat, SUM(cp.ProdQnty) AS ProductionQty, ROUND(SUM(cp.ProdQnty * IFNULL(cm.NetWeight, 0)), 2) AS TotalWeight, SUM((cp.ProdQnty - cp.OkQnty)) AS RejQty
    FROM CastingProductionView cp LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId
    WHERE IFNULL(cp.IsDeleted, 0) = 0 AND cp.CastingId = CastingId AND (IFNULL(MetalId, 0) = 0 OR IFNULL(cp.MetalId, cm.MetalId) = MetalId)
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
    SELECT YEAR(cp.ProductionDate) AS `Year`, MONTH(cp.ProductionDate) AS `Month`, DATE_FORMAT(cp.ProductionDate, '%b-%Y') AS MonthName, SUM(cp.ProdQnty) AS ProductionQty, SUM(cp.OkQnty) AS OKQty, SUM((cp.ProdQnty - cp.OkQnty)) AS RejectedQty, ROUND(SUM(cp.ProdQnty * IFNULL(cm.NetWeight, 0)), 2) AS TotalWeight
    FROM CastingProductionView cp LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(cp.MetalId, cm.MetalId) LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId 
    WHERE IFNULL(cp.IsDeleted, 0) = 0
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
    FROM CastingProductionView cp LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(cp.MetalId, cm.MetalId) LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId 
    WHERE IFNULL(cp.IsDeleted, 0) = 0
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
    FROM CastingProductionView cp LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId
    WHERE IFNULL(cp.IsDeleted, 0) = 0 AND cp.EntityId = EntityId AND (IFNULL(Plant, '') = '' OR FIND_IN_SET(cp.PlantId, Plant) > 0)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR cp.ProductionDate >= DATE(StartDate)) AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR cp.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY));
    SELECT COUNT(*) AS HeatCount FROM ProductionBatch pb WHERE pb.EntityId = EntityId AND pb.IsDeleted = 0 AND (IFNULL(Plant, '') = '' OR FIND_IN_SET(pb.PlantId, Plant) > 0)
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
      AND re.IsDeleted = 0
      AND (IFNULL(PlantidString, '') = '' OR FIND_IN_SET(re.PlantId, PlantidString) > 0)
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
      AND re.IsDeleted = 0
      AND (IFNULL(PlantidString, '') = '' OR FIND_IN_SET(re.PlantId, PlantidString) > 0)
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
      AND re.EntityId = EntityId AND re.IsDeleted = 0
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
        ROUND(SUM(re.Quantity) * 100 / NULLIF((SELECT SUM(r2.Quantity) FROM RejectionEntry r2 WHERE r2.EntityId = EntityId AND r2.IsDeleted = 0 AND (IFNULL(RejectionDateFrom, '0001-01-01') < '1901-01-01' OR r2.RejectionDate >= DATE(RejectionDateFrom)) AND (IFNULL(RejectionDateTo, '0001-01-01') < '1901-01-01' OR r2.RejectionDate < DATE_ADD(DATE(RejectionDateTo), INTERVAL 1 DAY))), 0), 2) AS PercentageOfTotal,
        cm.CastingId, MAX(re.DieId) AS DieId, mm.MetalId, '' AS FilePath, cu.CustomerName
    FROM RejectionEntry re LEFT JOIN ReasonMaster rm ON rm.ReasonId = re.ReasonId LEFT JOIN CastingMaster cm ON cm.CastingId = re.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId LEFT JOIN ProductionBatch pb ON pb.BatchId = re.BatchId
    WHERE 1 = 1
      AND (IFNULL(RejectionDateFrom, '0001-01-01') < '1901-01-01' OR re.RejectionDate >= DATE(RejectionDateFrom))
      AND (IFNULL(RejectionDateTo, '0001-01-01') < '1901-01-01' OR re.RejectionDate < DATE_ADD(DATE(RejectionDateTo), INTERVAL 1 DAY))
      AND re.EntityId = EntityId AND re.IsDeleted = 0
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
    WHERE re.EntityId = EntityId AND re.IsDeleted = 0 AND re.CastingId = CastingId AND (IFNULL(MetalId, 0) = 0 OR cm.MetalId = MetalId)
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
    WHERE pb.EntityId = EntityId AND pb.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pb.PlantId, PlantId) > 0) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId)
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
      AND pb.EntityId = EntityId AND pb.IsDeleted = 0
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
      AND pb.EntityId = EntityId AND pb.IsDeleted = 0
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
    SELECT ROW_NUMBER() OVER (ORDER BY pb.ProductionDate, pb.BatchId) AS SrNo, DATE_FORMAT(pb.ProductionDate, '%d-%m-%Y') AS ProductionDate, pb.ProductionDate AS ProductionDateOrderBy, pb.HeatNo, fm.FurnaceName AS Furnace, IFNULL(pb.Shift, '') AS Shift, mm.MetalName, IFNULL(pb.Melter, '') AS Melter, IFNULL(pb.HMA, 0) AS MoltenMetalQty, 0 AS CF, IFNULL((SELECT ROUND(SUM(cp.ProdQnty * IFNULL(c.NetWeight, 0)), 2) FROM ProductionCasting cp LEFT JOIN CastingMaster c ON c.CastingId = cp.CastingId WHERE cp.BatchId = pb.BatchId), 0) AS TotalProductionWeight, IFNULL((SELECT ROUND(SUM(cp.OkQnty * IFNULL(c.NetWeight, 0)), 2) FROM ProductionCasting cp LEFT JOIN CastingMaster c ON c.CastingId = cp.CastingId WHERE cp.BatchId = pb.BatchId), 0) AS OKWeight, 0 AS IgnotQty, IFNULL((SELECT ROUND(SUM(r.Quantity * IFNULL(c.NetWeight, 0)), 2) FROM RejectionEntry r LEFT JOIN CastingMaster c ON c.CastingId = r.CastingId WHERE r.BatchId = pb.BatchId AND r.IsDeleted = 0), 0) AS TotalRejWeightinKG, 0 AS Yield, 0 AS RejPer, 0 AS UnitConsumed, 0 AS UnitPerKg, IFNULL((SELECT SUM(b.ReturnQty) FROM BatchChargeConsumption b WHERE b.BatchId = pb.BatchId), 0) AS ReclaimedQtyinKG, IFNULL((SELECT SUM(b.LossKg) FROM BatchChargeConsumption b WHERE b.BatchId = pb.BatchId), 0) AS LossQtyinKG, '' AS MTime, pb.MetalId, pb.BatchId, fm.ShortCode AS FShortCode
    FROM ProductionBatch pb LEFT JOIN MetalMaster mm ON mm.MetalId = pb.MetalId LEFT JOIN FurnaceMaster fm ON fm.FurnaceId = pb.FurnaceId
    WHERE 1 = 1
      AND (IFNULL(Furnace, '') = '' OR FIND_IN_SET(pb.FurnaceId, Furnace) > 0)
      AND (IFNULL(ProductiondateFrom, '0001-01-01') < '1901-01-01' OR pb.ProductionDate >= DATE(ProductiondateFrom))
      AND (IFNULL(ProductionDateTo, '0001-01-01') < '1901-01-01' OR pb.ProductionDate < DATE_ADD(DATE(ProductionDateTo), INTERVAL 1 DAY))
      AND (IFNULL(BatchId, 0) = 0 OR pb.BatchId = BatchId)
      AND (IFNULL(OperatorId, 0) <= 0 OR pb.OperatorId = OperatorId)
      AND (IFNULL(Shift, '') = '' OR FIND_IN_SET(pb.Shift, Shift) > 0)
      AND pb.EntityId = EntityId AND pb.IsDeleted = 0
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
      AND (IFNULL(FurnaceId, 0) = 0 OR pb.FurnaceId = FurnaceId)
      AND (IFNULL(ProductiondateFrom, '0001-01-01') < '1901-01-01' OR pb.ProductionDate >= DATE(ProductiondateFrom))
      AND (IFNULL(ProductionDateTo, '0001-01-01') < '1901-01-01' OR pb.ProductionDate < DATE_ADD(DATE(ProductionDateTo), INTERVAL 1 DAY))
      AND pb.EntityId = EntityId AND pb.IsDeleted = 0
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
    WHERE pb.EntityId = EntityId AND pb.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pb.PlantId, PlantId) > 0) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cp.CastingId = CastingId) AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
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
    WHERE pb.EntityId = EntityId AND pb.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pb.PlantId, PlantId) > 0) AND (IFNULL(`Month`, 0) = 0 OR MONTH(pb.ProductionDate) = `Month`) AND (IFNULL(`Year`, 0) = 0 OR YEAR(pb.ProductionDate) = `Year`)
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
    SELECT pom.PurchaseOrderId, pom.PONo, pom.OrderDate, su.CustomerName AS SupplierName, pom.SupplierAddress, su.GST AS SupplierGST, pom.CurrencySymbol, IFNULL(pom.CreatedBy, 0) AS CreatedBy, 0 AS IsImport, 'Purchase Order' AS ReportTitle, IFNULL(ap.UserName, '') AS ApproveByUserName FROM PurchaseOrderMaster pom LEFT JOIN CustomerMaster su ON su.CustomerId = pom.SupplierId LEFT JOIN UserMaster ap ON ap.UserId = pom.ApproveBy WHERE pom.PurchaseOrderId = CustomerOrderId AND pom.EntityId = EntityId;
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
        SELECT e.ElementId AS ChemicalMetalElementId, e.ElementName AS Name, g.MinValue AS Minimum, g.MaxValue AS Maximum, e.Seq AS SqNo FROM CastingGradeProperty g JOIN ElementMaster e ON e.ElementId = g.ElementId WHERE g.CastingId = CastingId AND e.ElementType = 'C' ORDER BY e.Seq;
        SELECT e.ElementId AS MechanicalMetalElementId, e.ElementName AS Name, g.MinValue AS Minimum, g.MaxValue AS Maximum, e.Seq AS SqNo FROM CastingGradeProperty g JOIN ElementMaster e ON e.ElementId = g.ElementId WHERE g.CastingId = CastingId AND e.ElementType = 'M' ORDER BY e.Seq;
    ELSE
        SELECT e.ElementId AS ChemicalMetalElementId, e.ElementName AS Name, g.MinValue AS Minimum, g.MaxValue AS Maximum, e.Seq AS SqNo FROM MetalGradeProperty g JOIN ElementMaster e ON e.ElementId = g.ElementId WHERE g.MetalId = MetalId AND e.ElementType = 'C' ORDER BY e.Seq;
        SELECT e.ElementId AS MechanicalMetalElementId, e.ElementName AS Name, g.MinValue AS Minimum, g.MaxValue AS Maximum, e.Seq AS SqNo FROM MetalGradeProperty g JOIN ElementMaster e ON e.ElementId = g.ElementId WHERE g.MetalId = MetalId AND e.ElementType = 'M' ORDER BY e.Seq;
    END IF;
END //

-- Castings, production, rejection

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

-- Rejection reports and charts over RejectionDetailView (rejection entries with their casting, batch, reason and process)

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
WHERE re.IsDeleted = 0 //

-- Fills tmpRejectionDetail with the rejections of the rejection reports' filters (an empty value means any).
DROP PROCEDURE IF EXISTS FilterRejectionDetail //
CREATE PROCEDURE FilterRejectionDetail(IN CustomerId CHAR(36), IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN Furnace VARCHAR(200), IN Shift VARCHAR(200), IN MetalId INT, IN EmployeeId INT, IN IsProductionDate TINYINT(1), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200), IN MetalType VARCHAR(100), IN ComponentId CHAR(36), IN HeatCode VARCHAR(50), IN BatchId INT, IN isInhouse INT)
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmpRejectionDetail;
    CREATE TEMPORARY TABLE tmpRejectionDetail (RejectionId BIGINT NOT NULL PRIMARY KEY)
    SELECT v.RejectionId FROM RejectionDetailView v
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
      AND (IFNULL(isInhouse, 0) = 0 OR IFNULL(v.PageType, '') NOT IN ('MachineShop', 'JobWork', 'Core'));
END //

DROP PROCEDURE IF EXISTS GetRejectionWithOnHoldReasonReport //
CREATE PROCEDURE GetRejectionWithOnHoldReasonReport(IN CustomerId CHAR(36), IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN Furnace VARCHAR(200), IN Shift VARCHAR(200), IN MetalId INT, IN EmployeeId INT, IN IsProductionDate TINYINT(1), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200), IN MetalType VARCHAR(100), IN ComponentId CHAR(36), IN HeatCode VARCHAR(50), IN BatchId INT, IN isInhouse INT)
BEGIN
    CALL FilterRejectionDetail(CustomerId, CastingId, CastingName, Furnace, Shift, MetalId, EmployeeId, IsProductionDate, DateFrom, DateTo, EntityId, PlantId, MetalType, ComponentId, HeatCode, BatchId, isInhouse);
    SELECT v.CastingId, v.CastingCode, v.CastingName, v.ReasonId, v.ReasonName, v.Status, SUM(v.RejQty) AS RejQty, SUM(v.RejWeight) AS RejWeight
    FROM tmpRejectionDetail t JOIN RejectionDetailView v ON v.RejectionId = t.RejectionId
    GROUP BY v.CastingId, v.CastingCode, v.CastingName, v.ReasonId, v.ReasonName, v.Status
    ORDER BY v.CastingCode, v.Status, v.ReasonName;
END //

DROP PROCEDURE IF EXISTS GetProcessWiseRejectionReport //
CREATE PROCEDURE GetProcessWiseRejectionReport(IN CustomerId CHAR(36), IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN Furnace VARCHAR(200), IN Shift VARCHAR(200), IN MetalId INT, IN EmployeeId INT, IN IsProductionDate TINYINT(1), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200), IN MetalType VARCHAR(100), IN ComponentId CHAR(36), IN HeatCode VARCHAR(50), IN BatchId INT, IN isInhouse INT)
BEGIN
    CALL FilterRejectionDetail(CustomerId, CastingId, CastingName, Furnace, Shift, MetalId, EmployeeId, IsProductionDate, DateFrom, DateTo, EntityId, PlantId, MetalType, ComponentId, HeatCode, BatchId, isInhouse);
    SELECT v.ProcessId, IFNULL(v.ProcessName, 'Foundry') AS ProcessName, SUM(v.RejQty) AS RejQty, SUM(v.RejWeight) AS RejWeight
    FROM tmpRejectionDetail t JOIN RejectionDetailView v ON v.RejectionId = t.RejectionId
    GROUP BY v.ProcessId, v.ProcessName ORDER BY ProcessName;
    SELECT v.ProcessId, IFNULL(v.ProcessName, 'Foundry') AS ProcessName, v.ReasonId, v.ReasonName, SUM(v.RejQty) AS RejQty, SUM(v.RejWeight) AS RejWeight
    FROM tmpRejectionDetail t JOIN RejectionDetailView v ON v.RejectionId = t.RejectionId
    GROUP BY v.ProcessId, v.ProcessName, v.ReasonId, v.ReasonName ORDER BY ProcessName, v.ReasonName;
END //

DROP PROCEDURE IF EXISTS GetItemWiseRejectionReport //
CREATE PROCEDURE GetItemWiseRejectionReport(IN CustomerId CHAR(36), IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN Furnace VARCHAR(200), IN Shift VARCHAR(200), IN MetalId INT, IN EmployeeId INT, IN IsProductionDate TINYINT(1), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200), IN MetalType VARCHAR(100), IN ComponentId CHAR(36), IN HeatCode VARCHAR(50), IN BatchId INT, IN isInhouse INT)
BEGIN
    CALL FilterRejectionDetail(CustomerId, CastingId, CastingName, Furnace, Shift, MetalId, EmployeeId, IsProductionDate, DateFrom, DateTo, EntityId, PlantId, MetalType, ComponentId, HeatCode, BatchId, isInhouse);
    SELECT t.*, ROUND(t.RejQty * 100 / NULLIF(t.ProductionQty, 0), 2) AS RejectionPercentage
    FROM (SELECT v.CastingId, v.CastingCode, v.CastingName, MIN(v.MetalName) AS MetalName, SUM(v.RejQty) AS RejQty, SUM(v.RejWeight) AS RejWeight,
                 IFNULL((SELECT SUM(cp.ProductionQty) FROM CastingProduction cp WHERE cp.CastingId = v.CastingId AND cp.EntityId = EntityId AND cp.IsDeleted = 0
            AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR cp.ProductionDate >= DATE(DateFrom))
            AND (DateTo IS NULL OR DateTo < '1901-01-01' OR cp.ProductionDate < DATE(DateTo) + INTERVAL 1 DAY)), 0) AS ProductionQty
          FROM tmpRejectionDetail f JOIN RejectionDetailView v ON v.RejectionId = f.RejectionId
          GROUP BY v.CastingId, v.CastingCode, v.CastingName) t
    ORDER BY t.CastingCode;
END //

DROP PROCEDURE IF EXISTS GetSandTypeWiseReport //
CREATE PROCEDURE GetSandTypeWiseReport(IN CustomerId CHAR(36), IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN Furnace VARCHAR(200), IN Shift VARCHAR(200), IN MetalId INT, IN EmployeeId INT, IN IsProductionDate TINYINT(1), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200), IN MetalType VARCHAR(100), IN ComponentId CHAR(36), IN HeatCode VARCHAR(50), IN BatchId INT, IN isInhouse INT, IN SandTypeId INT, IN PatternId CHAR(36))
BEGIN
    CALL FilterRejectionDetail(CustomerId, CastingId, CastingName, Furnace, Shift, MetalId, EmployeeId, IsProductionDate, DateFrom, DateTo, EntityId, PlantId, MetalType, ComponentId, HeatCode, BatchId, isInhouse);
    SELECT v.PatternId, p.PatternCode, (SELECT MIN(ms.SandTypeId) FROM MoldStock ms WHERE ms.PatternId = v.PatternId) AS SandTypeId, SUM(v.RejQty) AS RejQty, SUM(v.RejWeight) AS RejWeight
    FROM tmpRejectionDetail t JOIN RejectionDetailView v ON v.RejectionId = t.RejectionId LEFT JOIN PatternMaster p ON p.PatternId = v.PatternId
    WHERE (IFNULL(PatternId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.PatternId = PatternId) AND (IFNULL(SandTypeId, 0) = 0 OR EXISTS (SELECT 1 FROM MoldStock ms WHERE ms.PatternId = v.PatternId AND ms.SandTypeId = CAST(SandTypeId AS CHAR)))
    GROUP BY v.PatternId, p.PatternCode ORDER BY p.PatternCode;
    SELECT v.PatternId, p.PatternCode, v.ReasonId, v.ReasonName, SUM(v.RejQty) AS RejQty, SUM(v.RejWeight) AS RejWeight
    FROM tmpRejectionDetail t JOIN RejectionDetailView v ON v.RejectionId = t.RejectionId LEFT JOIN PatternMaster p ON p.PatternId = v.PatternId
    WHERE (IFNULL(PatternId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.PatternId = PatternId) AND (IFNULL(SandTypeId, 0) = 0 OR EXISTS (SELECT 1 FROM MoldStock ms WHERE ms.PatternId = v.PatternId AND ms.SandTypeId = CAST(SandTypeId AS CHAR)))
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

-- Castings to plan

DROP PROCEDURE IF EXISTS GetPlanningCasting //
CREATE PROCEDURE GetPlanningCasting(IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT DISTINCT c.CastingId, c.CastingName, c.CastingCode FROM OrderMaster o JOIN OrderTrans ot ON ot.OrderID = o.OrderID JOIN CastingMaster c ON c.CastingId = ot.CastingId
    WHERE o.EntityId = EntityId AND o.IsDeleted = 0 AND o.IsCancel = 0 AND o.IsShortClose = 0 AND ot.IsShortClose = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(o.PlantId, PlantId) > 0)
    ORDER BY c.CastingName;
END //

-- Process standard times and machine-shop consumption batches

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

-- Production process: machine-shop entries, process lists and stock by heat, heat lookups and the production,
-- rejection, melting and analysis reports of the production pages.

-- A machine-shop entry: the castings moved from their stock rows into the process (as the converted part when
-- given), its breaks and maintenance delays, the tools it used and what it consumed.
DROP PROCEDURE IF EXISTS InsertMachineShopEntry //
CREATE PROCEDURE InsertMachineShopEntry(IN MSProcessPerformID CHAR(36), IN PartId CHAR(36), IN CastingId CHAR(36), IN ProcessId CHAR(36), IN ProcessFrom CHAR(36), IN MetalId BIGINT,
    IN TransferQty BIGINT, IN ProcessTransferDate DATETIME, IN ProcessTransferEndDate DATETIME, IN StartTime DATETIME, IN EndTime DATETIME, IN SetupStartTime DATETIME,
    IN SetupEndTime DATETIME, IN IsSetupNotRequired TINYINT(1), IN Weight DOUBLE, IN ContractorID INT, IN UserID INT, IN EntityID INT, IN PlantId INT, IN MachineId CHAR(36),
    IN ConvertToPartId CHAR(36), IN LastFewEntriesForWt INT, IN ShiftId INT, IN Remarks VARCHAR(500), IN ConsumptionRows LONGTEXT, IN BatchRows LONGTEXT, IN BreakTimeRows LONGTEXT,
    IN ToolRows LONGTEXT, IN TimeRows LONGTEXT, IN IsConsumptionMethod TINYINT(1), IN IsInwardBatchWise TINYINT(1), IN IsCastCodeEnable TINYINT(1), IN TargetQty INT)
BEGIN
    DECLARE vId CHAR(36) DEFAULT UUID();
    DECLARE done INT DEFAULT 0;
    DECLARE vStock BIGINT;
    DECLARE vQty DECIMAL(18,3);
    DECLARE cur CURSOR FOR
        SELECT j.stockbatchid, j.TransferQty FROM JSON_TABLE(IFNULL(BatchRows, '[]'), '$[*]' COLUMNS (stockbatchid BIGINT PATH '$.stockbatchid', TransferQty DECIMAL(18,3) PATH '$.TransferQty')) j
        WHERE j.TransferQty > 0;
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = 1;
    INSERT INTO MSProcessPerform (MSProcessPerformID, ProcessDate, ProcessEndDate, StartTime, EndTime, SetupStartTime, SetupEndTime, CastingId, ProcessId, FromProcessId, MetalId,
        Weight, BatchId, HeatCode, Qty, MachineId, ContractorId, ShiftId, TargetQty, Remarks, PageName, EntityId, PlantId, CreatedBy)
    SELECT vId, ProcessTransferDate, ProcessTransferEndDate, StartTime, EndTime, IF(IsSetupNotRequired, NULL, SetupStartTime), IF(IsSetupNotRequired, NULL, SetupEndTime),
           IFNULL(NULLIF(ConvertToPartId, '00000000-0000-0000-0000-000000000000'), IFNULL(NULLIF(PartId, '00000000-0000-0000-0000-000000000000'), CastingId)), ProcessId, ProcessFrom, MetalId, Weight,
           IFNULL((SELECT MIN(j.batchID) FROM JSON_TABLE(IFNULL(BatchRows, '[]'), '$[*]' COLUMNS (batchID BIGINT PATH '$.batchID')) j), 0),
           (SELECT s.HeatCode FROM JSON_TABLE(IFNULL(BatchRows, '[]'), '$[*]' COLUMNS (stockbatchid BIGINT PATH '$.stockbatchid')) j JOIN CastingStock s ON s.CastingStockId = j.stockbatchid LIMIT 1),
           TransferQty, NULLIF(MachineId, '00000000-0000-0000-0000-000000000000'), NULLIF(ContractorID, 0), NULLIF(ShiftId, 0), TargetQty, Remarks, 'MachineShop', EntityID, NULLIF(PlantId, 0), UserID;
    OPEN cur;
    moves: LOOP
        FETCH cur INTO vStock, vQty;
        IF done THEN LEAVE moves; END IF;
        CALL MoveCastingStockToProcess(vStock, ProcessId, ConvertToPartId, vQty);
    END LOOP;
    CLOSE cur;
    CALL SaveProcessDelays(vId, TimeRows, StartTime, EntityID, PlantId);
    INSERT INTO MSProcessDelay (MSProcessPerformID, FromTime, ToTime, Remarks, EntityId, PlantId)
    SELECT vId, STR_TO_DATE(j.StartTime, '%d-%m-%Y %H:%i:%s'), STR_TO_DATE(j.EndTime, '%d-%m-%Y %H:%i:%s'), j.Reason, EntityID, NULLIF(PlantId, 0)
    FROM JSON_TABLE(IFNULL(BreakTimeRows, '[]'), '$[*]' COLUMNS (StartTime VARCHAR(30) PATH '$.StartTime', EndTime VARCHAR(30) PATH '$.EndTime', Reason VARCHAR(500) PATH '$.Reason')) j;
    INSERT INTO MachineToolConsumption (ConsumptionDate, MachineId, CastingId, PurchaseItemId, Qty, EntityId, PlantId)
    SELECT DATE(ProcessTransferDate), NULLIF(MachineId, '00000000-0000-0000-0000-000000000000'), CastingId, j.PurchaseitemID, IFNULL(j.Qty, 0), EntityID, NULLIF(PlantId, 0)
    FROM JSON_TABLE(IFNULL(ToolRows, '[]'), '$[*]' COLUMNS (PurchaseitemID VARCHAR(36) PATH '$.PurchaseitemID', Qty DECIMAL(18,3) PATH '$.Qty')) j
    WHERE IFNULL(j.PurchaseitemID, '') <> '';
    CALL SaveProcessConsumption(vId, ConsumptionRows, EntityID, PlantId);
END //

-- A heat with the same number under another batch, if any.
DROP PROCEDURE IF EXISTS CheckHeatNo //
CREATE PROCEDURE CheckHeatNo(IN BatchNo VARCHAR(100), IN BatchId BIGINT, IN EntityId INT)
BEGIN
    SELECT b.BatchId, b.BatchNo, b.HeatNo, b.HMA, DATE_FORMAT(b.ProductionDate, '%d-%m-%Y') AS DateFromat, b.EntityId
    FROM ProductionBatch b
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0 AND (b.BatchNo = BatchNo OR b.HeatNo = BatchNo) AND b.BatchId <> IFNULL(BatchId, 0)
    ORDER BY b.BatchId LIMIT 1;
END //

-- Processes of the casting's route holding stock, to transfer from (every process with QC or 'display all').
DROP PROCEDURE IF EXISTS FetchProcessFromProcess //
CREATE PROCEDURE FetchProcessFromProcess(IN UserId BIGINT, IN CastingId CHAR(36), IN MetalId BIGINT, IN Qc INT, IN IsDisplayAllProcess INT, IN EntityId BIGINT)
BEGIN
    SELECT pm.ProcessId AS ProcessID, pm.ProcessName, IFNULL(rc.Sequence, pm.Sequence) AS ProcessSequence, IFNULL(rc.Sequence, pm.Sequence) AS Sequence,
           CAST(IFNULL((SELECT SUM(s.Qty) FROM CastingStock s WHERE s.CastingId = CastingId AND s.ProcessId = pm.ProcessId AND s.EntityId = EntityId), 0) AS SIGNED) AS ProcessStock,
           CAST(IFNULL((SELECT SUM(s.Qty) FROM CastingStock s WHERE s.CastingId = CastingId AND s.EntityId = EntityId), 0) AS SIGNED) AS TotalStock
    FROM ProcessMaster pm LEFT JOIN CastingRouteCard rc ON rc.ProcessId = pm.ProcessId AND rc.CastingId = CastingId
    WHERE pm.IsDeleted = 0 AND (rc.CastingId IS NOT NULL OR IFNULL(IsDisplayAllProcess, 0) = 1 OR IFNULL(Qc, 0) = 1)
      AND EXISTS (SELECT 1 FROM CastingStock s WHERE s.CastingId = CastingId AND s.ProcessId = pm.ProcessId AND s.EntityId = EntityId AND s.Qty > 0)
    ORDER BY ProcessSequence, pm.ProcessName;
END //

-- Processes of the casting's route to transfer to (every process with 'display all').
DROP PROCEDURE IF EXISTS FetchProcessToProcess //
CREATE PROCEDURE FetchProcessToProcess(IN UserId BIGINT, IN CastingId CHAR(36), IN MetalId BIGINT, IN Qc INT, IN IsDisplayAllProcess INT, IN EntityId BIGINT)
BEGIN
    SELECT pm.ProcessId AS ProcessID, pm.ProcessName, IFNULL(rc.Sequence, pm.Sequence) AS ProcessSequence, IFNULL(rc.Sequence, pm.Sequence) AS Sequence,
           CAST(IFNULL((SELECT SUM(s.Qty) FROM CastingStock s WHERE s.CastingId = CastingId AND s.ProcessId = pm.ProcessId AND s.EntityId = EntityId), 0) AS SIGNED) AS ProcessStock
    FROM ProcessMaster pm LEFT JOIN CastingRouteCard rc ON rc.ProcessId = pm.ProcessId AND rc.CastingId = CastingId
    WHERE pm.IsDeleted = 0 AND (rc.CastingId IS NOT NULL OR IFNULL(IsDisplayAllProcess, 0) = 1) AND (IFNULL(Qc, 0) = 0 OR pm.IsInspection = 1)
    ORDER BY ProcessSequence, pm.ProcessName;
END //

-- The chosen process on the casting's route: its sequence, the route's earlier processes and the stock they hold.
DROP PROCEDURE IF EXISTS SelectedToProcess //
CREATE PROCEDURE SelectedToProcess(IN ProcessId CHAR(36), IN CastingId CHAR(36), IN MetalId BIGINT, IN EntityId BIGINT)
BEGIN
    SELECT pm.ProcessId AS ProcessID, pm.ProcessName, IFNULL(rc.Sequence, 0) AS Sequence, IFNULL(rc.Sequence, 0) AS ProcessSequence,
           IFNULL((SELECT MAX(e.Sequence) FROM CastingRouteCard e WHERE e.CastingId = CastingId AND e.Sequence < rc.Sequence), 0) AS PrevProcess,
           (SELECT GROUP_CONCAT(e.ProcessId ORDER BY e.Sequence) FROM CastingRouteCard e WHERE e.CastingId = CastingId AND e.Sequence < rc.Sequence) AS LstEarlierProcess,
           CAST(IFNULL((SELECT SUM(s.Qty) FROM CastingStock s JOIN CastingRouteCard e ON e.CastingId = s.CastingId AND e.ProcessId = s.ProcessId
                        WHERE s.CastingId = CastingId AND s.EntityId = EntityId AND e.Sequence < rc.Sequence), 0) AS SIGNED) AS ProcessStock
    FROM ProcessMaster pm LEFT JOIN CastingRouteCard rc ON rc.ProcessId = pm.ProcessId AND rc.CastingId = CastingId
    WHERE pm.ProcessId = ProcessId;
END //

-- The heat number stored for the batch number (with the same HMA setting), else the batch number itself.
DROP PROCEDURE IF EXISTS GetProductionHeatNo //
CREATE PROCEDURE GetProductionHeatNo(IN BatchNo VARCHAR(100), IN Hma INT)
BEGIN
    SELECT IFNULL((SELECT b.HeatNo FROM ProductionBatch b WHERE b.BatchNo = BatchNo AND b.IsDeleted = 0 AND b.HMA = IFNULL(Hma, 0) ORDER BY b.BatchId DESC LIMIT 1), BatchNo) AS HeatNo;
END //

-- The heat already poured against the plan, if any.
DROP PROCEDURE IF EXISTS CheckMeltingExist //
CREATE PROCEDURE CheckMeltingExist(IN PlanMasterId VARCHAR(50), IN EntityId BIGINT)
BEGIN
    SELECT b.HeatNo FROM PouringDetail pd JOIN ProductionBatch b ON b.BatchId = pd.BatchId
    WHERE pd.PlanMasterId = PlanMasterId AND b.EntityId = EntityId AND b.IsDeleted = 0
    ORDER BY b.BatchId DESC LIMIT 1;
END //

-- The heat's castings in stock, row by row, as the heat-wise process grid shows them (all processes, or the process's earlier ones).
DROP PROCEDURE IF EXISTS GetHeatWiseEntry //
CREATE PROCEDURE GetHeatWiseEntry(IN BatchID BIGINT, IN PrintOrderNo TINYINT(1), IN UserId BIGINT, IN MenuId BIGINT, IN ProcessId CHAR(36), IN IsProcessTransferModule TINYINT(1),
    IN IsProcessInspection TINYINT(1), IN DisplayAllProcess TINYINT(1), IN EntityId BIGINT, IN PlantId INT, IN CastingId CHAR(36), IN CastingName VARCHAR(200))
BEGIN
    SELECT s.CastingId AS dgvCastingID, IFNULL(b.MetalId, c.MetalId) AS dgvMetalID, CAST(s.Qty AS SIGNED) AS dgvTransferQty, IFNULL(c.NetWeight, 0) AS dgvCastingWeight,
           s.ProcessId AS dgvFromProcessId, s.CastingId AS dgvPartId, b.BatchId AS dgvbatchID, 0 AS dgvRejectionID, s.CastingId AS dgvConvertPartId, 0 AS dgvConvertPartCount,
           0 AS dgvHeatCodeID, s.CastingStockId AS dgvStockBatchId, c.CastingCode AS dgvCastingCode, s.HeatCode AS dgvHeatCode, pm.ProcessName AS dgvProcessName,
           CAST(s.Qty AS SIGNED) AS dgvBatchstock, c.CastingName AS dgvCastingName, c.Grade AS dgvGrade, s.HeatNo AS asdgvHeatNo, NULL AS dgvCustomerOrderNo
    FROM ProductionBatch b JOIN CastingStock s ON s.HeatNo = b.HeatNo AND s.EntityId = b.EntityId
    JOIN CastingMaster c ON c.CastingId = s.CastingId LEFT JOIN ProcessMaster pm ON pm.ProcessId = s.ProcessId
    WHERE b.BatchId = BatchID AND s.Qty > 0 AND (IFNULL(PlantId, 0) = 0 OR s.PlantId = PlantId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR s.CastingId = CastingId) AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(DisplayAllProcess, 0) = 1 OR IFNULL(ProcessId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR IFNULL(s.ProcessId, '') <> ProcessId)
    ORDER BY c.CastingName, s.HeatCode;
END //

DROP PROCEDURE IF EXISTS GetProcessIdFormMenuId //
CREATE PROCEDURE GetProcessIdFormMenuId(IN MenuId BIGINT)
BEGIN
    SELECT pm.ProcessId AS ProcessID, pm.ProcessName, pm.Sequence FROM MenuMaster mm JOIN ProcessMaster pm ON pm.ProcessId = mm.ProcessId WHERE mm.MenuId = MenuId;
END //

DROP PROCEDURE IF EXISTS GetShift //
CREATE PROCEDURE GetShift(IN ShiftType INT, IN EntityId INT)
BEGIN
    SELECT sm.ShiftId, sm.ShiftName, sm.StartTime, sm.EndTime, sm.ShortCode FROM ShiftMaster sm
    WHERE sm.EntityId = EntityId AND sm.IsDeleted = 0 AND (IFNULL(ShiftType, 0) = 0 OR sm.ShiftType = ShiftType) ORDER BY sm.StartTime;
END //

-- Heat codes poured for the casting in the period.
DROP PROCEDURE IF EXISTS GetHeatCodeByCasting //
CREATE PROCEDURE GetHeatCodeByCasting(IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN EntityId INT, IN FromDate DATETIME, IN ToDate DATETIME)
BEGIN
    SELECT DISTINCT pc.HeatCode, b.HeatNo, b.BatchId FROM ProductionCasting pc JOIN ProductionBatch b ON b.BatchId = pc.BatchId JOIN CastingMaster c ON c.CastingId = pc.CastingId
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0 AND IFNULL(pc.HeatCode, '') <> ''
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pc.CastingId = CastingId) AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (FromDate IS NULL OR b.ProductionDate >= DATE(FromDate)) AND (ToDate IS NULL OR b.ProductionDate < DATE(ToDate) + INTERVAL 1 DAY)
    ORDER BY pc.HeatCode;
END //

-- Rejections of the period by reason, biggest first, with their running share (heat-code and heat-number forms).
DROP PROCEDURE IF EXISTS GetHeatCode_Rejection_Pareto_Chart //
CREATE PROCEDURE GetHeatCode_Rejection_Pareto_Chart(IN EntityID INT, IN FromDate DATETIME, IN ToDate DATETIME)
BEGIN
    SELECT x.ReasonName, x.Qty, ROUND(100 * SUM(x.Qty) OVER (ORDER BY x.Qty DESC, x.ReasonName) / SUM(x.Qty) OVER (), 2) AS CumulativePer
    FROM (SELECT IFNULL(r.ReasonName, 'Other') AS ReasonName, SUM(re.Quantity) AS Qty FROM RejectionEntry re LEFT JOIN ReasonMaster r ON r.ReasonId = re.ReasonId
          WHERE re.EntityId = EntityID AND re.IsDeleted = 0 AND IFNULL(re.HeatCode, '') <> '' AND re.RejectionDate >= DATE(FromDate) AND re.RejectionDate < DATE(ToDate) + INTERVAL 1 DAY
          GROUP BY IFNULL(r.ReasonName, 'Other')) x
    ORDER BY x.Qty DESC, x.ReasonName;
END //

DROP PROCEDURE IF EXISTS GetHeatNo_Rejection_Pareto_Chart //
CREATE PROCEDURE GetHeatNo_Rejection_Pareto_Chart(IN EntityID INT, IN FromDate DATETIME, IN ToDate DATETIME)
BEGIN
    SELECT x.ReasonName, x.Qty, ROUND(100 * SUM(x.Qty) OVER (ORDER BY x.Qty DESC, x.ReasonName) / SUM(x.Qty) OVER (), 2) AS CumulativePer
    FROM (SELECT IFNULL(r.ReasonName, 'Other') AS ReasonName, SUM(re.Quantity) AS Qty FROM RejectionEntry re LEFT JOIN ReasonMaster r ON r.ReasonId = re.ReasonId
          WHERE re.EntityId = EntityID AND re.IsDeleted = 0 AND IFNULL(re.HeatNo, '') <> '' AND re.RejectionDate >= DATE(FromDate) AND re.RejectionDate < DATE(ToDate) + INTERVAL 1 DAY
          GROUP BY IFNULL(r.ReasonName, 'Other')) x
    ORDER BY x.Qty DESC, x.ReasonName;
END //

-- Per heat code (heat number): poured, rejected and rejection per cent, by rejection or by production date, in-house only or all.
DROP PROCEDURE IF EXISTS GetHeatCode_Rejection_Summary //
CREATE PROCEDURE GetHeatCode_Rejection_Summary(IN EntityID INT, IN FromDate DATETIME, IN ToDate DATETIME, IN IsInHouseRej INT, IN IsProductionDate INT)
BEGIN
    SELECT pc.HeatCode, c.CastingName, SUM(pc.ProdQnty) AS ProductionQty,
           IFNULL((SELECT SUM(re.Quantity) FROM RejectionEntry re WHERE re.HeatCode = pc.HeatCode AND re.CastingId = pc.CastingId AND re.IsDeleted = 0
                   AND (IFNULL(IsInHouseRej, 0) = 0 OR IFNULL(re.Stage, '') <> 'Customer')
                   AND (IFNULL(IsProductionDate, 0) = 1 OR (re.RejectionDate >= DATE(FromDate) AND re.RejectionDate < DATE(ToDate) + INTERVAL 1 DAY))), 0) AS RejectedQty,
           ROUND(100 * IFNULL((SELECT SUM(re.Quantity) FROM RejectionEntry re WHERE re.HeatCode = pc.HeatCode AND re.CastingId = pc.CastingId AND re.IsDeleted = 0
                   AND (IFNULL(IsInHouseRej, 0) = 0 OR IFNULL(re.Stage, '') <> 'Customer')
                   AND (IFNULL(IsProductionDate, 0) = 1 OR (re.RejectionDate >= DATE(FromDate) AND re.RejectionDate < DATE(ToDate) + INTERVAL 1 DAY))), 0) / NULLIF(SUM(pc.ProdQnty), 0), 2) AS RejectionPer
    FROM ProductionCasting pc JOIN ProductionBatch b ON b.BatchId = pc.BatchId JOIN CastingMaster c ON c.CastingId = pc.CastingId
    WHERE b.EntityId = EntityID AND b.IsDeleted = 0 AND IFNULL(pc.HeatCode, '') <> ''
      AND (IFNULL(IsProductionDate, 0) = 0 OR (b.ProductionDate >= DATE(FromDate) AND b.ProductionDate < DATE(ToDate) + INTERVAL 1 DAY))
    GROUP BY pc.HeatCode, pc.CastingId, c.CastingName
    HAVING IFNULL(IsProductionDate, 0) = 1 OR RejectedQty > 0
    ORDER BY pc.HeatCode, c.CastingName;
END //

DROP PROCEDURE IF EXISTS GetHeatNo_Rejection_Summary //
CREATE PROCEDURE GetHeatNo_Rejection_Summary(IN EntityID INT, IN FromDate DATETIME, IN ToDate DATETIME, IN IsInHouseRej INT, IN IsProductionDate INT)
BEGIN
    SELECT b.HeatNo, c.CastingName, SUM(pc.ProdQnty) AS ProductionQty,
           IFNULL((SELECT SUM(re.Quantity) FROM RejectionEntry re WHERE re.HeatNo = b.HeatNo AND re.CastingId = pc.CastingId AND re.IsDeleted = 0
                   AND (IFNULL(IsInHouseRej, 0) = 0 OR IFNULL(re.Stage, '') <> 'Customer')
                   AND (IFNULL(IsProductionDate, 0) = 1 OR (re.RejectionDate >= DATE(FromDate) AND re.RejectionDate < DATE(ToDate) + INTERVAL 1 DAY))), 0) AS RejectedQty,
           ROUND(100 * IFNULL((SELECT SUM(re.Quantity) FROM RejectionEntry re WHERE re.HeatNo = b.HeatNo AND re.CastingId = pc.CastingId AND re.IsDeleted = 0
                   AND (IFNULL(IsInHouseRej, 0) = 0 OR IFNULL(re.Stage, '') <> 'Customer')
                   AND (IFNULL(IsProductionDate, 0) = 1 OR (re.RejectionDate >= DATE(FromDate) AND re.RejectionDate < DATE(ToDate) + INTERVAL 1 DAY))), 0) / NULLIF(SUM(pc.ProdQnty), 0), 2) AS RejectionPer
    FROM ProductionCasting pc JOIN ProductionBatch b ON b.BatchId = pc.BatchId JOIN CastingMaster c ON c.CastingId = pc.CastingId
    WHERE b.EntityId = EntityID AND b.IsDeleted = 0
      AND (IFNULL(IsProductionDate, 0) = 0 OR (b.ProductionDate >= DATE(FromDate) AND b.ProductionDate < DATE(ToDate) + INTERVAL 1 DAY))
    GROUP BY b.HeatNo, pc.CastingId, c.CastingName
    HAVING IFNULL(IsProductionDate, 0) = 1 OR RejectedQty > 0
    ORDER BY b.HeatNo, c.CastingName;
END //

-- Castings poured in the period per heat number (heat code), with their weight.
DROP PROCEDURE IF EXISTS GetHeatNo_ProductionReport //
CREATE PROCEDURE GetHeatNo_ProductionReport(IN EntityID INT, IN FromDate DATETIME, IN ToDate DATETIME)
BEGIN
    SELECT b.HeatNo, DATE_FORMAT(b.ProductionDate, '%d-%m-%Y') AS ProductionDate, c.CastingCode, c.CastingName, SUM(pc.ProdQnty) AS ProductionQty, SUM(pc.OkQnty) AS OkQty,
           SUM(pc.OkQnty * pc.NetWeight) AS Weight
    FROM ProductionCasting pc JOIN ProductionBatch b ON b.BatchId = pc.BatchId JOIN CastingMaster c ON c.CastingId = pc.CastingId
    WHERE b.EntityId = EntityID AND b.IsDeleted = 0 AND b.ProductionDate >= DATE(FromDate) AND b.ProductionDate < DATE(ToDate) + INTERVAL 1 DAY
    GROUP BY b.HeatNo, DATE_FORMAT(b.ProductionDate, '%d-%m-%Y'), c.CastingCode, c.CastingName
    ORDER BY b.HeatNo, c.CastingName;
END //

DROP PROCEDURE IF EXISTS GetHeatCode_ProductionReport //
CREATE PROCEDURE GetHeatCode_ProductionReport(IN EntityID INT, IN FromDate DATETIME, IN ToDate DATETIME)
BEGIN
    SELECT pc.HeatCode, DATE_FORMAT(b.ProductionDate, '%d-%m-%Y') AS ProductionDate, c.CastingCode, c.CastingName, SUM(pc.ProdQnty) AS ProductionQty, SUM(pc.OkQnty) AS OkQty,
           SUM(pc.OkQnty * pc.NetWeight) AS Weight
    FROM ProductionCasting pc JOIN ProductionBatch b ON b.BatchId = pc.BatchId JOIN CastingMaster c ON c.CastingId = pc.CastingId
    WHERE b.EntityId = EntityID AND b.IsDeleted = 0 AND IFNULL(pc.HeatCode, '') <> '' AND b.ProductionDate >= DATE(FromDate) AND b.ProductionDate < DATE(ToDate) + INTERVAL 1 DAY
    GROUP BY pc.HeatCode, DATE_FORMAT(b.ProductionDate, '%d-%m-%Y'), c.CastingCode, c.CastingName
    ORDER BY pc.HeatCode, c.CastingName;
END //

-- Per casting: planned in the period against poured (actual) and the difference.
DROP PROCEDURE IF EXISTS GetPlanningVsActualReport //
CREATE PROCEDURE GetPlanningVsActualReport(IN StartDate DATETIME, IN EndDate DATETIME, IN Active TINYINT(1), IN CastingID CHAR(36), IN MetalID BIGINT, IN CastingName VARCHAR(200),
    IN EntityID INT, IN PlantId VARCHAR(500), IN IsApp INT)
BEGIN
    SELECT c.CastingId, c.CastingCode, c.CastingName, SUM(x.PlanQty) AS PlanQty, SUM(x.ActualQty) AS ActualQty, SUM(x.ActualQty) - SUM(x.PlanQty) AS Difference
    FROM (SELECT t.CastingId, t.PlanQty, 0 AS ActualQty FROM PlanningMaster p JOIN PlanningTrans t ON t.PlanMasterId = p.PlanMasterId
          WHERE p.IsDeleted = 0 AND p.EntityId = EntityID AND t.PlanDate >= DATE(StartDate) AND t.PlanDate < DATE(EndDate) + INTERVAL 1 DAY
            AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(p.PlantId, PlantId) > 0)
          UNION ALL
          SELECT pc.CastingId, 0, pc.ProdQnty FROM ProductionCasting pc JOIN ProductionBatch b ON b.BatchId = pc.BatchId
          WHERE b.IsDeleted = 0 AND b.EntityId = EntityID AND b.ProductionDate >= DATE(StartDate) AND b.ProductionDate < DATE(EndDate) + INTERVAL 1 DAY
            AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(b.PlantId, PlantId) > 0)) x
    JOIN CastingMaster c ON c.CastingId = x.CastingId
    WHERE (IFNULL(CastingID, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingID) AND (IFNULL(MetalID, 0) = 0 OR c.MetalId = MetalID)
      AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%')) AND (IFNULL(Active, 0) = 0 OR c.IsActive = 1)
    GROUP BY c.CastingId, c.CastingCode, c.CastingName
    ORDER BY c.CastingName;
END //

-- Cores needed for the planned castings (or the open orders) of the period against the cores in stock.
DROP PROCEDURE IF EXISTS GetRequiredCoreForProduction //
CREATE PROCEDURE GetRequiredCoreForProduction(IN PatternId CHAR(36), IN CastingId CHAR(36), IN MachineId CHAR(36), IN CastingName VARCHAR(200), IN OrderPriority INT,
    IN TotalOrOrderwise TINYINT(1), IN IsPlan TINYINT(1), IN StartDate DATETIME, IN EndDate DATETIME, IN EntityID INT, IN PlantIdString VARCHAR(500), IN OrderApprovalRequire TINYINT(1))
BEGIN
    SELECT c.CastingId, c.CastingCode, c.CastingName, cm.CoreId, cm.CoreName, cm.CoreCode, cm.NoOfCorePerCasting, x.Qty AS CastingQty,
           x.Qty * cm.NoOfCorePerCasting AS RequiredCore,
           IFNULL((SELECT SUM(cs.Qty) FROM CoreStock cs WHERE cs.CoreId = cm.CoreId AND cs.EntityId = EntityID), 0) AS CoreStock,
           GREATEST(x.Qty * cm.NoOfCorePerCasting - IFNULL((SELECT SUM(cs.Qty) FROM CoreStock cs WHERE cs.CoreId = cm.CoreId AND cs.EntityId = EntityID), 0), 0) AS ShortCore
    FROM (SELECT t.CastingId, SUM(t.PlanQty) AS Qty FROM PlanningMaster p JOIN PlanningTrans t ON t.PlanMasterId = p.PlanMasterId
          WHERE IsPlan AND p.IsDeleted = 0 AND p.EntityId = EntityID AND t.PlanDate >= DATE(StartDate) AND t.PlanDate < DATE(EndDate) + INTERVAL 1 DAY
            AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(p.PlantId, PlantIdString) > 0)
          GROUP BY t.CastingId
          UNION ALL
          SELECT ot.CastingId, SUM(ot.Qty) - IFNULL((SELECT SUM(dt.Qty) FROM DispatchTrans dt JOIN DispatchMaster dm ON dm.DispatchID = dt.DispatchID
                                                    WHERE dt.CastingId = ot.CastingId AND dm.EntityId = EntityID AND dm.IsDeleted = 0), 0)
          FROM OrderMaster om JOIN OrderTrans ot ON ot.OrderID = om.OrderID
          WHERE NOT IsPlan AND om.EntityId = EntityID AND om.IsDeleted = 0 AND om.IsCancel = 0 AND ot.IsShortClose = 0
          GROUP BY ot.CastingId) x
    JOIN CastingMaster c ON c.CastingId = x.CastingId JOIN CoreMaster cm ON cm.CastingId = c.CastingId AND cm.IsDeleted = 0
    WHERE x.Qty > 0 AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId) AND (IFNULL(PatternId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.PatternId = PatternId)
      AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
    ORDER BY c.CastingName, cm.CoreName;
END //

-- Month by month: castings poured against castings dispatched, in pieces or in kilograms.
DROP PROCEDURE IF EXISTS GetMonthWiseProductionVsDispatchReport //
CREATE PROCEDURE GetMonthWiseProductionVsDispatchReport(IN StartDate DATETIME, IN EndDate DATETIME, IN IsQtyWise TINYINT(1), IN CastingId CHAR(36), IN CustomerId CHAR(36),
    IN MetalId INT, IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT x.MonthKey, DATE_FORMAT(STR_TO_DATE(CONCAT(x.MonthKey, '-01'), '%Y-%m-%d'), '%b-%Y') AS MonthName, SUM(x.Production) AS Production, SUM(x.Dispatch) AS Dispatch
    FROM (SELECT DATE_FORMAT(b.ProductionDate, '%Y-%m') AS MonthKey, IF(IsQtyWise, pc.OkQnty, pc.OkQnty * pc.NetWeight) AS Production, 0 AS Dispatch, pc.CastingId
          FROM ProductionCasting pc JOIN ProductionBatch b ON b.BatchId = pc.BatchId
          WHERE b.IsDeleted = 0 AND b.EntityId = EntityId AND b.ProductionDate >= DATE(StartDate) AND b.ProductionDate < DATE(EndDate) + INTERVAL 1 DAY
            AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(b.PlantId, PlantId) > 0)
          UNION ALL
          SELECT DATE_FORMAT(dm.DispatchDate, '%Y-%m'), 0, IF(IsQtyWise, dt.Qty, dt.Weight), dt.CastingId
          FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID
          WHERE dm.IsDeleted = 0 AND dm.EntityId = EntityId AND dm.DispatchDate >= DATE(StartDate) AND dm.DispatchDate < DATE(EndDate) + INTERVAL 1 DAY
            AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(dm.PlantId, PlantId) > 0)) x
    JOIN CastingMaster c ON c.CastingId = x.CastingId
    WHERE (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId) AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
      AND (IFNULL(MetalId, 0) = 0 OR c.MetalId = MetalId)
    GROUP BY x.MonthKey ORDER BY x.MonthKey;
END //

-- Average heat time (minutes) per furnace and shift in the period.
DROP PROCEDURE IF EXISTS GetAvgHeatTime //
CREATE PROCEDURE GetAvgHeatTime(IN StartDate DATETIME, IN EndDate DATETIME, IN OperatorId INT, IN Furnace VARCHAR(200), IN Shift VARCHAR(50), IN EntityId INT, IN PlantID VARCHAR(500))
BEGIN
    SELECT b.Furnace, b.Shift, COUNT(*) AS Heats, ROUND(AVG(TIMESTAMPDIFF(MINUTE, CAST(b.StartTime AS DATETIME), CAST(b.EndTime AS DATETIME))), 2) AS AvgHeatTime
    FROM ProductionBatch b
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0 AND IFNULL(b.StartTime, '') <> '' AND IFNULL(b.EndTime, '') <> ''
      AND b.ProductionDate >= DATE(StartDate) AND b.ProductionDate < DATE(EndDate) + INTERVAL 1 DAY
      AND (IFNULL(OperatorId, 0) = 0 OR b.OperatorId = OperatorId) AND (IFNULL(Furnace, '') = '' OR b.Furnace = Furnace)
      AND (IFNULL(Shift, '') = '' OR b.Shift = Shift) AND (IFNULL(PlantID, '') = '' OR FIND_IN_SET(b.PlantId, PlantID) > 0)
    GROUP BY b.Furnace, b.Shift ORDER BY b.Furnace, b.Shift;
END //

-- Per casting: molds made against castings poured in the period, and the difference.
DROP PROCEDURE IF EXISTS GetProductionDifferanceReport //
CREATE PROCEDURE GetProductionDifferanceReport(IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN StartDate DATETIME, IN EndDate DATETIME, IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT c.CastingId, c.CastingCode, c.CastingName, SUM(x.MoldQty) AS MoldQty, SUM(x.PouredQty) AS PouredQty, SUM(x.MoldQty) - SUM(x.PouredQty) AS Difference
    FROM (SELECT mt.CastingId, mt.Qty AS MoldQty, 0 AS PouredQty FROM MoldingEntryMaster me JOIN MoldingEntryTrans mt ON mt.MoldingEntryId = me.MoldingEntryId
          WHERE me.IsDeleted = 0 AND me.EntityId = EntityId AND me.MoldingDate >= DATE(StartDate) AND me.MoldingDate < DATE(EndDate) + INTERVAL 1 DAY
            AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(me.PlantId, PlantId) > 0)
          UNION ALL
          SELECT pc.CastingId, 0, pc.ProdQnty FROM ProductionCasting pc JOIN ProductionBatch b ON b.BatchId = pc.BatchId
          WHERE b.IsDeleted = 0 AND b.EntityId = EntityId AND b.ProductionDate >= DATE(StartDate) AND b.ProductionDate < DATE(EndDate) + INTERVAL 1 DAY
            AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(b.PlantId, PlantId) > 0)) x
    JOIN CastingMaster c ON c.CastingId = x.CastingId
    WHERE (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId) AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
    GROUP BY c.CastingId, c.CastingCode, c.CastingName ORDER BY c.CastingName;
END //

-- Patterns that have been poured (for the knock-out screen), and the customers of poured castings.
DROP PROCEDURE IF EXISTS GetKnockOutPattern //
CREATE PROCEDURE GetKnockOutPattern(IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT DISTINCT pm.PatternId, pm.PatternCode FROM ProductionCasting pc JOIN ProductionBatch b ON b.BatchId = pc.BatchId JOIN PatternMaster pm ON pm.PatternId = pc.PatternId
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(b.PlantId, PlantId) > 0)
    ORDER BY pm.PatternCode;
END //

DROP PROCEDURE IF EXISTS GetKnockOutCustomer //
CREATE PROCEDURE GetKnockOutCustomer()
BEGIN
    SELECT DISTINCT cu.CustomerId, cu.CustomerName, cu.CustomerCode FROM ProductionCasting pc JOIN CastingMaster c ON c.CastingId = pc.CastingId
    JOIN CustomerMaster cu ON cu.CustomerId = c.CustomerId
    ORDER BY cu.CustomerName;
END //

-- Poured castings by mold line with their heat, furnace, shift and customer (filtered); paged, or all for the download.
DROP PROCEDURE IF EXISTS GetMoldlineWiseProductionReportDownload //
CREATE PROCEDURE GetMoldlineWiseProductionReportDownload(IN DieID CHAR(36), IN CastingID CHAR(36), IN OperatorID INT, IN MetalID INT, IN CastingName VARCHAR(200), IN BatchID INT,
    IN CustomerId CHAR(36), IN Furnace VARCHAR(200), IN Shift VARCHAR(50), IN HeatCode VARCHAR(100), IN CustomerCode VARCHAR(100), IN MoldlineId CHAR(36), IN MetalType VARCHAR(100),
    IN ProductionDatefrom DATETIME, IN ProductionDateto DATETIME, IN EntityId INT, IN PlantIdString VARCHAR(500))
BEGIN
    SELECT ml.MoldLine, DATE_FORMAT(b.ProductionDate, '%d-%m-%Y') AS ProductionDate, b.HeatNo, pc.HeatCode, b.Furnace, b.Shift, m.MetalName, cu.CustomerName, cu.CustomerCode,
           c.CastingCode, c.CastingName, pm.PatternCode, pc.ProdQnty AS ProductionQty, pc.OkQnty AS OkQty, pc.OkQnty * pc.NetWeight AS Weight
    FROM ProductionCasting pc JOIN ProductionBatch b ON b.BatchId = pc.BatchId JOIN CastingMaster c ON c.CastingId = pc.CastingId
    LEFT JOIN PatternMaster pm ON pm.PatternId = pc.PatternId LEFT JOIN MoldLineMaster ml ON ml.MoldLineId = pm.MoldLineId
    LEFT JOIN MetalMaster m ON m.MetalId = b.MetalId LEFT JOIN CustomerMaster cu ON cu.CustomerId = c.CustomerId
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0
      AND (ProductionDatefrom IS NULL OR YEAR(ProductionDatefrom) < 2 OR b.ProductionDate >= DATE(ProductionDatefrom))
      AND (ProductionDateto IS NULL OR YEAR(ProductionDateto) < 2 OR b.ProductionDate < DATE(ProductionDateto) + INTERVAL 1 DAY)
      AND (IFNULL(DieID, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pc.PatternId = DieID) AND (IFNULL(CastingID, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pc.CastingId = CastingID)
      AND (IFNULL(OperatorID, 0) = 0 OR b.OperatorId = OperatorID) AND (IFNULL(MetalID, 0) = 0 OR b.MetalId = MetalID)
      AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%')) AND (IFNULL(BatchID, 0) = 0 OR b.BatchId = BatchID)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId) AND (IFNULL(Furnace, '') = '' OR b.Furnace = Furnace)
      AND (IFNULL(Shift, '') = '' OR b.Shift = Shift) AND (IFNULL(HeatCode, '') = '' OR pc.HeatCode = HeatCode)
      AND (IFNULL(CustomerCode, '') = '' OR cu.CustomerCode = CustomerCode) AND (IFNULL(MoldlineId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pm.MoldLineId = MoldlineId)
      AND (IFNULL(MetalType, '') = '' OR m.MetalType = MetalType) AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(b.PlantId, PlantIdString) > 0)
    ORDER BY b.ProductionDate DESC, b.HeatNo, c.CastingName;
END //

DROP PROCEDURE IF EXISTS GetMoldlineWiseProductionAnalysis //
CREATE PROCEDURE GetMoldlineWiseProductionAnalysis(IN PageNumber INT, IN PageSize INT, IN InitialLoad INT, IN DieID CHAR(36), IN CastingID CHAR(36), IN OperatorID INT, IN MetalID INT,
    IN CastingName VARCHAR(200), IN BatchID INT, IN CustomerId CHAR(36), IN Furnace VARCHAR(200), IN Shift VARCHAR(50), IN HeatCode VARCHAR(100), IN CustomerCode VARCHAR(100),
    IN MoldlineId CHAR(36), IN MetalType VARCHAR(100), IN ProductionDatefrom DATETIME, IN ProductionDateto DATETIME, IN EntityId INT, IN PlantIdString VARCHAR(500))
BEGIN
    DECLARE vSize INT DEFAULT GREATEST(IFNULL(PageSize, 0), 1);
    DECLARE vOffset INT DEFAULT GREATEST(IFNULL(PageNumber, 1) - 1, 0) * GREATEST(IFNULL(PageSize, 0), 1);
    DECLARE vTotal INT;
    DROP TEMPORARY TABLE IF EXISTS m9b_moldline;
    CREATE TEMPORARY TABLE m9b_moldline AS
    SELECT ml.MoldLine, DATE_FORMAT(b.ProductionDate, '%d-%m-%Y') AS ProductionDate, b.HeatNo, pc.HeatCode, b.Furnace, b.Shift, m.MetalName, cu.CustomerName, cu.CustomerCode,
           c.CastingCode, c.CastingName, pm.PatternCode, pc.ProdQnty AS ProductionQty, pc.OkQnty AS OkQty, pc.OkQnty * pc.NetWeight AS Weight, b.ProductionDate AS SortDate
    FROM ProductionCasting pc JOIN ProductionBatch b ON b.BatchId = pc.BatchId JOIN CastingMaster c ON c.CastingId = pc.CastingId
    LEFT JOIN PatternMaster pm ON pm.PatternId = pc.PatternId LEFT JOIN MoldLineMaster ml ON ml.MoldLineId = pm.MoldLineId
    LEFT JOIN MetalMaster m ON m.MetalId = b.MetalId LEFT JOIN CustomerMaster cu ON cu.CustomerId = c.CustomerId
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0
      AND (IFNULL(InitialLoad, 0) = 1 OR ProductionDatefrom IS NULL OR YEAR(ProductionDatefrom) < 2 OR b.ProductionDate >= DATE(ProductionDatefrom))
      AND (IFNULL(InitialLoad, 0) = 1 OR ProductionDateto IS NULL OR YEAR(ProductionDateto) < 2 OR b.ProductionDate < DATE(ProductionDateto) + INTERVAL 1 DAY)
      AND (IFNULL(DieID, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pc.PatternId = DieID) AND (IFNULL(CastingID, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pc.CastingId = CastingID)
      AND (IFNULL(OperatorID, 0) = 0 OR b.OperatorId = OperatorID) AND (IFNULL(MetalID, 0) = 0 OR b.MetalId = MetalID)
      AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%')) AND (IFNULL(BatchID, 0) = 0 OR b.BatchId = BatchID)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId) AND (IFNULL(Furnace, '') = '' OR b.Furnace = Furnace)
      AND (IFNULL(Shift, '') = '' OR b.Shift = Shift) AND (IFNULL(HeatCode, '') = '' OR pc.HeatCode = HeatCode)
      AND (IFNULL(CustomerCode, '') = '' OR cu.CustomerCode = CustomerCode) AND (IFNULL(MoldlineId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pm.MoldLineId = MoldlineId)
      AND (IFNULL(MetalType, '') = '' OR m.MetalType = MetalType) AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(b.PlantId, PlantIdString) > 0);
    SELECT COUNT(*) INTO vTotal FROM m9b_moldline;
    SELECT t.MoldLine, t.ProductionDate, t.HeatNo, t.HeatCode, t.Furnace, t.Shift, t.MetalName, t.CustomerName, t.CustomerCode, t.CastingCode, t.CastingName, t.PatternCode,
           t.ProductionQty, t.OkQty, t.Weight, vTotal AS TotalRecords
    FROM m9b_moldline t ORDER BY t.SortDate DESC, t.HeatNo, t.CastingName
    LIMIT vSize OFFSET vOffset;
    DROP TEMPORARY TABLE IF EXISTS m9b_moldline;
END //

-- The heat numbers (and castings) a heat code was poured in.
DROP PROCEDURE IF EXISTS GetHeatNoByHeatCode //
CREATE PROCEDURE GetHeatNoByHeatCode(IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN HeatCode VARCHAR(100), IN EntityId INT)
BEGIN
    SELECT DISTINCT b.BatchId, b.HeatNo FROM ProductionCasting pc JOIN ProductionBatch b ON b.BatchId = pc.BatchId JOIN CastingMaster c ON c.CastingId = pc.CastingId
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0 AND pc.HeatCode = HeatCode
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pc.CastingId = CastingId) AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
    ORDER BY b.HeatNo;
END //

DROP PROCEDURE IF EXISTS GetCastingNameCodeByHeatCode //
CREATE PROCEDURE GetCastingNameCodeByHeatCode(IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN HeatCode VARCHAR(100), IN EntityId INT)
BEGIN
    SELECT DISTINCT c.CastingId, c.CastingCode, c.CastingName FROM ProductionCasting pc JOIN ProductionBatch b ON b.BatchId = pc.BatchId JOIN CastingMaster c ON c.CastingId = pc.CastingId
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0 AND pc.HeatCode = HeatCode
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pc.CastingId = CastingId) AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
    ORDER BY c.CastingName;
END //

-- A heat's history: [0] the heat, [1] its charge (batch-wise when inward is batch-wise), [2] the castings poured, [3] their moves between processes, [4] their rejections.
DROP PROCEDURE IF EXISTS GetHeatHistory //
CREATE PROCEDURE GetHeatHistory(IN CastingId CHAR(36), IN BatchID INT, IN HeatCode VARCHAR(100), IN IsInwardBatchwise TINYINT(1))
BEGIN
    DECLARE vBatch BIGINT DEFAULT IFNULL(NULLIF(BatchID, 0), (SELECT pc.BatchId FROM ProductionCasting pc WHERE pc.HeatCode = HeatCode ORDER BY pc.BatchId DESC LIMIT 1));
    SELECT b.BatchId, b.BatchNo, b.HeatNo, DATE_FORMAT(b.ProductionDate, '%d-%m-%Y') AS ProductionDate, b.Furnace, b.Shift, b.MetalName, b.ChargeName, b.StartTime, b.EndTime,
           b.MeltingTemp, b.ChemFirstReading, b.MechanicalReading, b.MicroStructureReading
    FROM ProductionBatch b WHERE b.BatchId = vBatch;
    SELECT i.ItemName, c.Type, c.ChargingQty, c.ReturnQty, IF(IsInwardBatchwise, s.RawBatchNo, NULL) AS RawBatchNo, IF(IsInwardBatchwise, d.ConsumptionQty, NULL) AS BatchQty
    FROM BatchChargeConsumption c LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemID = c.PurchaseItemId
    LEFT JOIN ConsumptionBatchDetail d ON IsInwardBatchwise AND d.ReferenceId = CAST(vBatch AS CHAR) AND d.PurchaseItemId = c.PurchaseItemId AND c.Type = 'C'
    LEFT JOIN ItemBatchStock s ON s.RawBatchId = d.RawBatchId
    WHERE c.BatchId = vBatch ORDER BY i.ItemName;
    SELECT c.CastingCode, c.CastingName, pc.HeatCode, pc.ProdQnty AS ProductionQty, pc.OkQnty AS OkQty
    FROM ProductionCasting pc JOIN CastingMaster c ON c.CastingId = pc.CastingId
    WHERE pc.BatchId = vBatch AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pc.CastingId = CastingId) AND (IFNULL(HeatCode, '') = '' OR pc.HeatCode = HeatCode);
    SELECT DATE_FORMAT(p.ProcessDate, '%d-%m-%Y') AS ProcessDate, c.CastingName, f.ProcessName AS FromProcess, t.ProcessName AS ToProcess, p.HeatCode, p.Qty, p.RejectedQty
    FROM MSProcessPerform p JOIN CastingMaster c ON c.CastingId = p.CastingId
    LEFT JOIN ProcessMaster f ON f.ProcessId = p.FromProcessId LEFT JOIN ProcessMaster t ON t.ProcessId = p.ProcessId
    WHERE p.IsDeleted = 0 AND p.BatchId = vBatch AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR p.CastingId = CastingId) AND (IFNULL(HeatCode, '') = '' OR p.HeatCode = HeatCode)
    ORDER BY p.ProcessDate;
    SELECT DATE_FORMAT(re.RejectionDate, '%d-%m-%Y') AS RejectionDate, c.CastingName, r.ReasonName, re.Quantity, re.Stage, re.HeatCode
    FROM RejectionEntry re JOIN CastingMaster c ON c.CastingId = re.CastingId LEFT JOIN ReasonMaster r ON r.ReasonId = re.ReasonId
    WHERE re.IsDeleted = 0 AND re.BatchId = vBatch AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR re.CastingId = CastingId) AND (IFNULL(HeatCode, '') = '' OR re.HeatCode = HeatCode)
    ORDER BY re.RejectionDate;
END //

-- Per metal (grade): what was charged in the period, its cost at the items' rates, the metal poured and the cost per kilogram.
DROP PROCEDURE IF EXISTS GetGradeWiseMeltingCost //
CREATE PROCEDURE GetGradeWiseMeltingCost(IN StartDate DATETIME, IN EndDate DATETIME, IN IsInwardBatchWise TINYINT(1), IN MetalId INT, IN IsApp INT, IN BatchId INT)
BEGIN
    SELECT m.MetalId, m.MetalName, COUNT(DISTINCT b.BatchId) AS Heats, SUM(c.ChargingQty) AS ChargedQty, SUM(c.ChargingQty * IFNULL(i.Rate, 0)) AS ChargeCost,
           IFNULL((SELECT SUM(pc.OkQnty * pc.GrossWeight) FROM ProductionCasting pc JOIN ProductionBatch pb ON pb.BatchId = pc.BatchId
                   WHERE pb.MetalId = m.MetalId AND pb.IsDeleted = 0 AND pb.ProductionDate >= DATE(StartDate) AND pb.ProductionDate < DATE(EndDate) + INTERVAL 1 DAY
                     AND (IFNULL(BatchId, 0) = 0 OR pb.BatchId = BatchId)), 0) AS PouredWeight,
           ROUND(SUM(c.ChargingQty * IFNULL(i.Rate, 0)) / NULLIF(SUM(c.ChargingQty), 0), 2) AS CostPerKg
    FROM ProductionBatch b JOIN BatchChargeConsumption c ON c.BatchId = b.BatchId AND c.Type = 'C'
    JOIN MetalMaster m ON m.MetalId = b.MetalId LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemID = c.PurchaseItemId
    WHERE b.IsDeleted = 0 AND b.ProductionDate >= DATE(StartDate) AND b.ProductionDate < DATE(EndDate) + INTERVAL 1 DAY
      AND (IFNULL(MetalId, 0) = 0 OR b.MetalId = MetalId) AND (IFNULL(BatchId, 0) = 0 OR b.BatchId = BatchId)
    GROUP BY m.MetalId, m.MetalName ORDER BY m.MetalName;
END //

-- Castings waiting at each process (per casting; per heat code or heat when asked).
DROP PROCEDURE IF EXISTS GetProcessWisePendingCastingStock //
CREATE PROCEDURE GetProcessWisePendingCastingStock(IN Parameter INT, IN ProcessId CHAR(36), IN ShowHeatCodeWise TINYINT(1), IN ShowHeatWise TINYINT(1), IN PlantId VARCHAR(500),
    IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN IsProcessTransfer TINYINT(1), IN Plant_Id INT, IN IgnoreCustomer TINYINT(1))
BEGIN
    SELECT pm.ProcessName, c.CastingCode, c.CastingName, IF(IgnoreCustomer, NULL, cu.CustomerName) AS CustomerName, IF(ShowHeatCodeWise, s.HeatCode, NULL) AS HeatCode,
           IF(ShowHeatWise, s.HeatNo, NULL) AS HeatNo, SUM(s.Qty) AS Stock, SUM(s.Qty * IFNULL(c.NetWeight, 0)) AS StockWeight
    FROM CastingStock s JOIN CastingMaster c ON c.CastingId = s.CastingId JOIN ProcessMaster pm ON pm.ProcessId = s.ProcessId
    LEFT JOIN CustomerMaster cu ON cu.CustomerId = c.CustomerId
    WHERE s.Qty > 0 AND (IFNULL(ProcessId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR s.ProcessId = ProcessId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR s.CastingId = CastingId) AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(s.PlantId, PlantId) > 0) AND (IFNULL(Plant_Id, 0) = 0 OR s.PlantId = Plant_Id)
    GROUP BY pm.ProcessName, pm.Sequence, c.CastingCode, c.CastingName, IF(IgnoreCustomer, NULL, cu.CustomerName), IF(ShowHeatCodeWise, s.HeatCode, NULL), IF(ShowHeatWise, s.HeatNo, NULL)
    ORDER BY pm.Sequence, pm.ProcessName, c.CastingName;
END //

DROP PROCEDURE IF EXISTS GetPendingProcessWiseCastingStock //
CREATE PROCEDURE GetPendingProcessWiseCastingStock(IN ProcessId CHAR(36), IN EntityId INT, IN IsProcessTransfer TINYINT(1))
BEGIN
    SELECT s.CastingId, c.CastingCode, c.CastingName, SUM(s.Qty) AS Stock
    FROM CastingStock s JOIN CastingMaster c ON c.CastingId = s.CastingId
    WHERE s.EntityId = EntityId AND s.ProcessId = ProcessId AND s.Qty > 0
    GROUP BY s.CastingId, c.CastingCode, c.CastingName ORDER BY c.CastingName;
END //

-- The meter's daily readings in the period and the units used.
DROP PROCEDURE IF EXISTS GetPowerFactorDetails //
CREATE PROCEDURE GetPowerFactorDetails(IN StartDate DATETIME, IN EndDate DATETIME, IN MeterId INT)
BEGIN
    SELECT pm.MeterName, DATE_FORMAT(r.ReadingDate, '%d-%m-%Y') AS ReadingDate, r.OpeningReading, r.ClosingReading, r.ClosingReading - r.OpeningReading AS UnitConsumed
    FROM MeterReading r LEFT JOIN PowerMeter pm ON pm.MeterId = r.MeterId
    WHERE r.ReadingDate >= DATE(StartDate) AND r.ReadingDate < DATE(EndDate) + INTERVAL 1 DAY AND (IFNULL(MeterId, 0) = 0 OR r.MeterId = MeterId)
    ORDER BY r.ReadingDate;
END //

-- The day's production: [0] heats melted, [1] castings poured, [2] rejections booked.
DROP PROCEDURE IF EXISTS DailyProductionReport //
CREATE PROCEDURE DailyProductionReport(IN FromDate DATETIME, IN EntityId INT)
BEGIN
    SELECT b.BatchId, b.HeatNo, b.Furnace, b.Shift, b.MetalName, b.StartTime, b.EndTime,
           IFNULL((SELECT SUM(c.ChargingQty) FROM BatchChargeConsumption c WHERE c.BatchId = b.BatchId AND c.Type = 'C'), 0) AS ChargedQty
    FROM ProductionBatch b WHERE b.EntityId = EntityId AND b.IsDeleted = 0 AND DATE(b.ProductionDate) = DATE(FromDate) ORDER BY b.BatchId;
    SELECT b.HeatNo, c.CastingCode, c.CastingName, SUM(pc.ProdQnty) AS ProductionQty, SUM(pc.OkQnty) AS OkQty, SUM(pc.OkQnty * pc.NetWeight) AS Weight
    FROM ProductionCasting pc JOIN ProductionBatch b ON b.BatchId = pc.BatchId JOIN CastingMaster c ON c.CastingId = pc.CastingId
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0 AND DATE(b.ProductionDate) = DATE(FromDate)
    GROUP BY b.HeatNo, c.CastingCode, c.CastingName ORDER BY b.HeatNo, c.CastingName;
    SELECT c.CastingName, r.ReasonName, re.Stage, SUM(re.Quantity) AS Qty
    FROM RejectionEntry re JOIN CastingMaster c ON c.CastingId = re.CastingId LEFT JOIN ReasonMaster r ON r.ReasonId = re.ReasonId
    WHERE re.EntityId = EntityId AND re.IsDeleted = 0 AND DATE(re.RejectionDate) = DATE(FromDate)
    GROUP BY c.CastingName, r.ReasonName, re.Stage ORDER BY c.CastingName;
END //

-- A lot card: [0] the heat code's castings and heat, [1] their moves through the processes.
DROP PROCEDURE IF EXISTS LotCardDetail //
CREATE PROCEDURE LotCardDetail(IN EntityId INT, IN PlantId VARCHAR(500), IN HeatCode VARCHAR(100), IN CastingName VARCHAR(200), IN CastingID CHAR(36))
BEGIN
    SELECT c.CastingCode, c.CastingName, c.DrawingNo, b.HeatNo, pc.HeatCode, DATE_FORMAT(b.ProductionDate, '%d-%m-%Y') AS ProductionDate, b.MetalName, pc.ProdQnty AS ProductionQty,
           pc.OkQnty AS OkQty
    FROM ProductionCasting pc JOIN ProductionBatch b ON b.BatchId = pc.BatchId JOIN CastingMaster c ON c.CastingId = pc.CastingId
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0 AND (IFNULL(HeatCode, '') = '' OR pc.HeatCode = HeatCode)
      AND (IFNULL(CastingID, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pc.CastingId = CastingID) AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(b.PlantId, PlantId) > 0);
    SELECT DATE_FORMAT(p.ProcessDate, '%d-%m-%Y') AS ProcessDate, c.CastingName, pm.ProcessName, p.HeatCode, p.Qty, p.RejectedQty, p.Remarks
    FROM MSProcessPerform p JOIN CastingMaster c ON c.CastingId = p.CastingId LEFT JOIN ProcessMaster pm ON pm.ProcessId = p.ProcessId
    WHERE p.EntityId = EntityId AND p.IsDeleted = 0 AND (IFNULL(HeatCode, '') = '' OR p.HeatCode = HeatCode)
      AND (IFNULL(CastingID, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR p.CastingId = CastingID) AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(p.PlantId, PlantId) > 0)
    ORDER BY p.ProcessDate;
END //

-- For the period: [0] the castings with the highest rejection share, [1] the castings poured with no rejection.
DROP PROCEDURE IF EXISTS GetHighestRejectionAndNoRejection //
CREATE PROCEDURE GetHighestRejectionAndNoRejection(IN EntityId INT, IN PlantId VARCHAR(500), IN StartDate DATETIME, IN EndDate DATETIME)
BEGIN
    DROP TEMPORARY TABLE IF EXISTS m9b_rejection_share;
    CREATE TEMPORARY TABLE m9b_rejection_share AS
    SELECT c.CastingId, c.CastingCode, c.CastingName, SUM(pc.ProdQnty) AS ProductionQty,
           IFNULL((SELECT SUM(re.Quantity) FROM RejectionEntry re WHERE re.CastingId = c.CastingId AND re.EntityId = EntityId AND re.IsDeleted = 0
                   AND re.RejectionDate >= DATE(StartDate) AND re.RejectionDate < DATE(EndDate) + INTERVAL 1 DAY), 0) AS RejectedQty
    FROM ProductionCasting pc JOIN ProductionBatch b ON b.BatchId = pc.BatchId JOIN CastingMaster c ON c.CastingId = pc.CastingId
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0 AND b.ProductionDate >= DATE(StartDate) AND b.ProductionDate < DATE(EndDate) + INTERVAL 1 DAY
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(b.PlantId, PlantId) > 0)
    GROUP BY c.CastingId, c.CastingCode, c.CastingName;
    SELECT t.CastingCode, t.CastingName, t.ProductionQty, t.RejectedQty, ROUND(100 * t.RejectedQty / NULLIF(t.ProductionQty, 0), 2) AS RejectionPer
    FROM m9b_rejection_share t WHERE t.RejectedQty > 0 ORDER BY t.RejectedQty / NULLIF(t.ProductionQty, 0) DESC LIMIT 10;
    SELECT t.CastingCode, t.CastingName, t.ProductionQty FROM m9b_rejection_share t WHERE t.RejectedQty = 0 ORDER BY t.ProductionQty DESC;
    DROP TEMPORARY TABLE IF EXISTS m9b_rejection_share;
END //

-- Melting loss month by month: metal charged against metal poured.
DROP PROCEDURE IF EXISTS GetMonthWiseLoss //
CREATE PROCEDURE GetMonthWiseLoss(IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT DATE_FORMAT(b.ProductionDate, '%b-%Y') AS MonthName,
           SUM(IFNULL((SELECT SUM(c.ChargingQty) FROM BatchChargeConsumption c WHERE c.BatchId = b.BatchId AND c.Type = 'C'), 0)) AS ChargedQty,
           SUM(IFNULL((SELECT SUM(pc.OkQnty * pc.GrossWeight) FROM ProductionCasting pc WHERE pc.BatchId = b.BatchId), 0)) AS PouredQty,
           SUM(IFNULL((SELECT SUM(c.ChargingQty) FROM BatchChargeConsumption c WHERE c.BatchId = b.BatchId AND c.Type = 'C'), 0))
             - SUM(IFNULL((SELECT SUM(pc.OkQnty * pc.GrossWeight) FROM ProductionCasting pc WHERE pc.BatchId = b.BatchId), 0)) AS LossKg
    FROM ProductionBatch b
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(b.PlantId, PlantId) > 0)
    GROUP BY DATE_FORMAT(b.ProductionDate, '%Y-%m'), DATE_FORMAT(b.ProductionDate, '%b-%Y') ORDER BY DATE_FORMAT(b.ProductionDate, '%Y-%m');
END //

-- Overall equipment effectiveness per machine: availability (time less delays), performance (made against target) and quality (good against made).
DROP PROCEDURE IF EXISTS OEEReport //
CREATE PROCEDURE OEEReport(IN FromDate DATETIME, IN ToDate DATETIME, IN PlantIdString VARCHAR(500), IN EntityId INT, IN PurchaseItemId CHAR(36), IN WorkCenterId INT)
BEGIN
    SELECT x.MachineId, e.EquipmentName AS MachineName, x.PlannedMin, x.DelayMin, x.Qty, x.TargetQty, x.RejectedQty,
           ROUND(100 * (x.PlannedMin - x.DelayMin) / NULLIF(x.PlannedMin, 0), 2) AS Availability,
           ROUND(100 * x.Qty / NULLIF(x.TargetQty, 0), 2) AS Performance,
           ROUND(100 * (x.Qty - x.RejectedQty) / NULLIF(x.Qty, 0), 2) AS Quality,
           ROUND(100 * ((x.PlannedMin - x.DelayMin) / NULLIF(x.PlannedMin, 0)) * (x.Qty / NULLIF(x.TargetQty, 0)) * ((x.Qty - x.RejectedQty) / NULLIF(x.Qty, 0)), 2) AS OEE
    FROM (SELECT p.MachineId, SUM(TIMESTAMPDIFF(MINUTE, p.StartTime, p.EndTime)) AS PlannedMin,
                 SUM(IFNULL((SELECT SUM(TIMESTAMPDIFF(MINUTE, d.FromTime, d.ToTime)) FROM MSProcessDelay d WHERE d.MSProcessPerformID = p.MSProcessPerformID), 0)) AS DelayMin,
                 SUM(p.Qty) AS Qty, SUM(p.TargetQty) AS TargetQty, SUM(p.RejectedQty) AS RejectedQty
          FROM MSProcessPerform p
          WHERE p.IsDeleted = 0 AND p.EntityId = EntityId AND p.MachineId IS NOT NULL AND p.ProcessDate >= DATE(FromDate) AND p.ProcessDate < DATE(ToDate) + INTERVAL 1 DAY
            AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(p.PlantId, PlantIdString) > 0)
          GROUP BY p.MachineId) x
    LEFT JOIN Equipment e ON e.EquipmentId = x.MachineId
    WHERE (IFNULL(WorkCenterId, 0) = 0 OR e.SysDepartmentId = WorkCenterId)
    ORDER BY MachineName;
END //

-- Spectro results of the heats poured for the castings in the period (with the heat's own readings when asked).
DROP PROCEDURE IF EXISTS GetChemicalAnalysisReport //
CREATE PROCEDURE GetChemicalAnalysisReport(IN StartDate DATETIME, IN EndDate DATETIME, IN IsAll TINYINT(1), IN CastingId CHAR(36), IN CustomerId CHAR(36), IN CastingName VARCHAR(200),
    IN MetalId INT, IN HeatNo INT, IN EntityId INT, IN PlantIdString VARCHAR(500), IN HeatPropertyreport TINYINT(1))
BEGIN
    SELECT b.BatchId, b.HeatNo, DATE_FORMAT(b.ProductionDate, '%d-%m-%Y') AS ProductionDate, b.MetalName, sr.SampleNo, DATE_FORMAT(sr.SampleDate, '%d-%m-%Y') AS SampleDate,
           sr.ElementType, sr.Data, IF(HeatPropertyreport, b.ChemFirstReading, NULL) AS ChemFirstReading
    FROM ProductionBatch b JOIN SpectroResult sr ON sr.BatchId = b.BatchId
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0 AND b.ProductionDate >= DATE(StartDate) AND b.ProductionDate < DATE(EndDate) + INTERVAL 1 DAY
      AND (IFNULL(MetalId, 0) = 0 OR b.MetalId = MetalId) AND (IFNULL(HeatNo, 0) = 0 OR b.BatchId = HeatNo)
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(b.PlantId, PlantIdString) > 0)
      AND (IsAll OR EXISTS (SELECT 1 FROM ProductionCasting pc JOIN CastingMaster c ON c.CastingId = pc.CastingId WHERE pc.BatchId = b.BatchId
                          AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId) AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
                          AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))))
    ORDER BY b.ProductionDate, b.HeatNo, sr.SampleNo;
END //

-- Micro-structure: [0] the heats' readings in the period, [1] the limits for their metals and castings.
DROP PROCEDURE IF EXISTS GetMicroAnalysisReport //
CREATE PROCEDURE GetMicroAnalysisReport(IN StartDate DATETIME, IN EndDate DATETIME, IN IsAll TINYINT(1), IN CastingId CHAR(36), IN CustomerId CHAR(36), IN CastingName VARCHAR(200),
    IN MetalId INT, IN HeatNo INT, IN EntityId INT, IN PlantIdString VARCHAR(500))
BEGIN
    SELECT b.BatchId, b.HeatNo, DATE_FORMAT(b.ProductionDate, '%d-%m-%Y') AS ProductionDate, b.MetalId, b.MetalName, b.MicroStructureReading
    FROM ProductionBatch b
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0 AND IFNULL(b.MicroStructureReading, '') <> ''
      AND b.ProductionDate >= DATE(StartDate) AND b.ProductionDate < DATE(EndDate) + INTERVAL 1 DAY
      AND (IFNULL(MetalId, 0) = 0 OR b.MetalId = MetalId) AND (IFNULL(HeatNo, 0) = 0 OR b.BatchId = HeatNo)
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(b.PlantId, PlantIdString) > 0)
      AND (IsAll OR EXISTS (SELECT 1 FROM ProductionCasting pc JOIN CastingMaster c ON c.CastingId = pc.CastingId WHERE pc.BatchId = b.BatchId
                          AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId) AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
                          AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))))
    ORDER BY b.ProductionDate, b.HeatNo;
    SELECT l.MetalId, l.CastingId, l.MS_Nodularity_Min, l.MS_Perlite_Min, l.MS_Ferrite_Min, l.MS_Nodule_Count_Min, l.MS_NodulePerMMSquare_Min
    FROM MicroStructureLimit l
    WHERE (IFNULL(MetalId, 0) = 0 OR l.MetalId = MetalId) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR l.CastingId = CastingId);
END //

-- Mechanical test results in the period.
DROP PROCEDURE IF EXISTS GetMechanicalAnalysisReport //
CREATE PROCEDURE GetMechanicalAnalysisReport(IN StartDate DATETIME, IN EndDate DATETIME, IN IsAll TINYINT(1), IN CastingId CHAR(36), IN CustomerId CHAR(36), IN CastingName VARCHAR(200),
    IN MetalId INT, IN HeatNo INT, IN EntityId INT, IN PlantIdString VARCHAR(500))
BEGIN
    SELECT DATE_FORMAT(mi.InspectionDate, '%d-%m-%Y') AS InspectionDate, b.HeatNo, mi.HeatCode, c.CastingCode, c.CastingName, mi.TensileStrength, mi.YieldStrength,
           mi.Elongation, mi.Hardness, mi.Result
    FROM MechanicalInspection mi LEFT JOIN ProductionBatch b ON b.BatchId = mi.BatchId LEFT JOIN CastingMaster c ON c.CastingId = mi.CastingId
    WHERE mi.EntityId = EntityId AND mi.InspectionDate >= DATE(StartDate) AND mi.InspectionDate < DATE(EndDate) + INTERVAL 1 DAY
      AND (IFNULL(MetalId, 0) = 0 OR b.MetalId = MetalId) AND (IFNULL(HeatNo, 0) = 0 OR mi.BatchId = HeatNo)
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(mi.PlantId, PlantIdString) > 0)
      AND (IsAll OR ((IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR mi.CastingId = CastingId) AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
                   AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))))
    ORDER BY mi.InspectionDate, b.HeatNo;
END //

-- Process entries between the two dates at the process (by heat, heat code when given).
DROP PROCEDURE IF EXISTS GetDateWiseProcessDetail //
CREATE PROCEDURE GetDateWiseProcessDetail(IN ProcessDate DATETIME, IN ProcessId CHAR(36), IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN EntityId INT, IN PlantId VARCHAR(500),
    IN IsOrderWise TINYINT(1), IN BatchId VARCHAR(500), IN ToProcessDate DATETIME, IN HeatCodeId VARCHAR(500))
BEGIN
    SELECT DATE_FORMAT(p.ProcessDate, '%d-%m-%Y') AS ProcessDate, pm.ProcessName, c.CastingCode, c.CastingName, b.HeatNo, p.HeatCode, p.Qty, p.RejectedQty, p.Qty - p.RejectedQty AS OkQty,
           p.Remarks
    FROM MSProcessPerform p JOIN CastingMaster c ON c.CastingId = p.CastingId LEFT JOIN ProcessMaster pm ON pm.ProcessId = p.ProcessId
    LEFT JOIN ProductionBatch b ON b.BatchId = p.BatchId
    WHERE p.EntityId = EntityId AND p.IsDeleted = 0 AND p.ProcessDate >= DATE(ProcessDate)
      AND p.ProcessDate < DATE(IF(ToProcessDate IS NULL OR YEAR(ToProcessDate) < 2, ProcessDate, ToProcessDate)) + INTERVAL 1 DAY
      AND (IFNULL(ProcessId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR p.ProcessId = ProcessId) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR p.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%')) AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(p.PlantId, PlantId) > 0)
      AND (IFNULL(BatchId, '') = '' OR FIND_IN_SET(p.BatchId, BatchId) > 0) AND (IFNULL(HeatCodeId, '') = '' OR FIND_IN_SET(p.HeatCode, HeatCodeId) > 0)
    ORDER BY p.ProcessDate, c.CastingName;
END //

-- The meter multiplication factor of the plant's latest heat.
DROP PROCEDURE IF EXISTS GetMultiplicationFactorofHeat //
CREATE PROCEDURE GetMultiplicationFactorofHeat(IN EntityId INT, IN PlantId INT)
BEGIN
    SELECT IFNULL(CAST(NULLIF(b.MeterMultiplicationFactor, '') AS DOUBLE), 0) FROM ProductionBatch b
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0 AND (IFNULL(PlantId, 0) = 0 OR b.PlantId = PlantId) AND IFNULL(b.MeterMultiplicationFactor, '') <> ''
    ORDER BY b.BatchId DESC LIMIT 1;
END //

-- The items the casting's bill of quantities consumes, per casting made (QtyPerCasting castings take Qty).
DROP PROCEDURE IF EXISTS GetConsumptionItemList //
CREATE PROCEDURE GetConsumptionItemList(IN CastingId CHAR(36), IN MetalId BIGINT, IN ProcessId CHAR(36), IN EntityId INT, IN PlantId INT)
BEGIN
    SELECT t.PurchaseItemId, i.ItemName, i.ItemCode, t.Qty, 1 AS QtyPerCasting
    FROM BOQMaster m JOIN BOQTrans t ON t.BOQId = m.BOQId JOIN PurchaseItemMaster i ON i.PurchaseItemID = t.PurchaseItemId
    WHERE m.CastingId = CastingId AND m.IsDeleted = 0 AND m.EntityId = EntityId AND (IFNULL(MetalId, 0) = 0 OR IFNULL(m.MetalId, 0) IN (0, MetalId))
    ORDER BY i.ItemName;
END //

DROP PROCEDURE IF EXISTS GetConsumptionItemNameCode //
CREATE PROCEDURE GetConsumptionItemNameCode(IN CastingId CHAR(36), IN MetalId BIGINT, IN ProcessId CHAR(36), IN EntityId INT, IN PlantId INT)
BEGIN
    SELECT DISTINCT t.PurchaseItemId, i.ItemName, i.ItemCode
    FROM BOQMaster m JOIN BOQTrans t ON t.BOQId = m.BOQId JOIN PurchaseItemMaster i ON i.PurchaseItemID = t.PurchaseItemId
    WHERE m.CastingId = CastingId AND m.IsDeleted = 0 AND m.EntityId = EntityId AND (IFNULL(MetalId, 0) = 0 OR IFNULL(m.MetalId, 0) IN (0, MetalId))
    ORDER BY i.ItemName;
END //

-- The heats (and their stock at the process) a heat code stands in.
DROP PROCEDURE IF EXISTS GetheatNoFromHeatCode //
CREATE PROCEDURE GetheatNoFromHeatCode(IN EntityId INT, IN PlantId VARCHAR(500), IN ProcessID CHAR(36), IN HeatCode VARCHAR(100))
BEGIN
    SELECT s.HeatNo, b.BatchId, s.CastingId, c.CastingName, SUM(s.Qty) AS Stock
    FROM CastingStock s JOIN CastingMaster c ON c.CastingId = s.CastingId LEFT JOIN ProductionBatch b ON b.HeatNo = s.HeatNo AND b.EntityId = s.EntityId
    WHERE s.EntityId = EntityId AND s.HeatCode = HeatCode AND (IFNULL(ProcessID, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR s.ProcessId = ProcessID)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(s.PlantId, PlantId) > 0)
    GROUP BY s.HeatNo, b.BatchId, s.CastingId, c.CastingName ORDER BY s.HeatNo;
END //

-- A process entry for its edit form: the casting, processes, heat and quantities.
DROP PROCEDURE IF EXISTS GetProcessPerformEditData //
CREATE PROCEDURE GetProcessPerformEditData(IN ProcessPerformID CHAR(36))
BEGIN
    SELECT p.MSProcessPerformID, p.CastingId, c.CastingCode, c.CastingName, p.ProcessId, pm.ProcessName, p.FromProcessId, f.ProcessName AS FromProcessName, p.MetalId,
           p.BatchId, b.HeatNo, p.HeatCode, p.Qty, p.RejectedQty, p.Weight, p.MachineId, p.ContractorId, p.ShiftId, p.TargetQty, p.Remarks,
           DATE_FORMAT(p.ProcessDate, '%d-%m-%Y %H:%i:%s') AS ProcessDate, DATE_FORMAT(p.ProcessEndDate, '%d-%m-%Y %H:%i:%s') AS ProcessEndDate,
           DATE_FORMAT(p.StartTime, '%d-%m-%Y %H:%i:%s') AS StartTime, DATE_FORMAT(p.EndTime, '%d-%m-%Y %H:%i:%s') AS EndTime,
           DATE_FORMAT(p.SetupStartTime, '%d-%m-%Y %H:%i:%s') AS SetupStartTime, DATE_FORMAT(p.SetupEndTime, '%d-%m-%Y %H:%i:%s') AS SetupEndTime
    FROM MSProcessPerform p JOIN CastingMaster c ON c.CastingId = p.CastingId LEFT JOIN ProcessMaster pm ON pm.ProcessId = p.ProcessId
    LEFT JOIN ProcessMaster f ON f.ProcessId = p.FromProcessId LEFT JOIN ProductionBatch b ON b.BatchId = p.BatchId
    WHERE p.MSProcessPerformID = ProcessPerformID AND p.IsDeleted = 0;
END //

DELIMITER ;
