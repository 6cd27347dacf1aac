DELIMITER //

DROP PROCEDURE IF EXISTS GetFinancialYearMonth //
CREATE PROCEDURE GetFinancialYearMonth(IN EntityId INT)
BEGIN
    SELECT cs.ConfigValue FROM ConfigurationSetting cs WHERE cs.ConfigName = 'FinancialYearStartMonth' AND cs.EntityId IN (0, EntityId) ORDER BY cs.EntityId DESC LIMIT 1;
END //

-- The melting entry (a heat with BatchType 3 in ProductionBatch) and its lookups.

-- The readings go onto the heat (the latest ProductionBatch of the heat number), where the log sheet, registers and dashboard read them.
DROP PROCEDURE IF EXISTS MeltingHeatProperties_Insert //
CREATE PROCEDURE MeltingHeatProperties_Insert(IN HeatNo VARCHAR(100), IN LogSheetNo VARCHAR(50), IN StartTime DATETIME, IN EndTime DATETIME,
    IN SuperHeatTime DATETIME, IN StartMeterReading DECIMAL(18,3), IN EndMeterReading DECIMAL(18,3), IN MeltingTemp FLOAT,
    IN FirstBoxPouringTemp FLOAT, IN LasttBoxPouringTemp FLOAT)
BEGIN
    UPDATE ProductionBatch b SET b.LogsheetNo = LogSheetNo, b.StartTime = DATE_FORMAT(StartTime, '%Y-%m-%d %H:%i:%s'), b.EndTime = DATE_FORMAT(EndTime, '%Y-%m-%d %H:%i:%s'),
        b.TimeDuration = TIMESTAMPDIFF(MINUTE, StartTime, EndTime), b.MeltingTemp = MeltingTemp, b.FirstBoxPouringTemp = FirstBoxPouringTemp,
        b.LastBoxPouringTemp = LasttBoxPouringTemp, b.Electricalreadingfrom = StartMeterReading, b.Electricalreadingto = EndMeterReading,
        b.Electricalreadingused = EndMeterReading - StartMeterReading, b.ElectricMeterReadingUnitConsumed = EndMeterReading - StartMeterReading, b.ModifiedOn = NOW()
    WHERE b.HeatNo = HeatNo AND b.IsDeleted = 0 ORDER BY b.BatchId DESC LIMIT 1;
END //

-- Transactions: <DataTable><Table><ItemName/><ConsumptionQTY/></Table>...</DataTable>, item names XML-escaped.
DROP PROCEDURE IF EXISTS MeltingMasterTransactions_Insert //
CREATE PROCEDURE MeltingMasterTransactions_Insert(IN Furnace VARCHAR(200), IN MeltingDate DATETIME, IN Shift VARCHAR(50), IN HeatNo VARCHAR(100),
    IN Metal VARCHAR(200), IN Melter VARCHAR(200), IN MetalCharge VARCHAR(200), IN Transactions LONGTEXT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    DECLARE v_BatchId BIGINT;
    DECLARE v_Count INT DEFAULT ExtractValue(Transactions, 'count(/DataTable/Table)');
    DECLARE v_Index INT DEFAULT 1;
    INSERT INTO ProductionBatch (BatchNo, HeatNo, BatchType, ProductionDate, Furnace, FurnaceId, Shift, Melter, MetalName, ChargeName, MetalId, EntityId, PlantId)
    SELECT HeatNo, HeatNo, 3, MeltingDate, Furnace, (SELECT f.FurnaceId FROM FurnaceMaster f WHERE f.FurnaceName = Furnace AND f.IsDeleted = 0 LIMIT 1), Shift, Melter, Metal, MetalCharge,
        (SELECT m.MetalId FROM MetalMaster m WHERE m.MetalName = Metal AND m.IsDeleted = 0 LIMIT 1), EntityId, PlantId;
    SET v_BatchId = LAST_INSERT_ID();
    WHILE v_Index <= v_Count DO
        INSERT INTO MeltingTransaction (BatchId, ItemName, ConsumptionQty)
        VALUES (v_BatchId, REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(ExtractValue(Transactions, CONCAT('/DataTable/Table[', v_Index, ']/ItemName')),
                    '&lt;', '<'), '&gt;', '>'), '&quot;', '"'), '&apos;', ''''), '&amp;', '&'),
                CAST(NULLIF(ExtractValue(Transactions, CONCAT('/DataTable/Table[', v_Index, ']/ConsumptionQTY')), '') AS DOUBLE));
        SET v_Index = v_Index + 1;
    END WHILE;
END //

-- The heat's start, or (for a new heat) the end of the last heat of the plant.
DROP PROCEDURE IF EXISTS GetMeltingStartTime //
CREATE PROCEDURE GetMeltingStartTime(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT IFNULL((SELECT b.StartTime FROM ProductionBatch b WHERE b.BatchId = BatchId AND BatchId > 0),
                  (SELECT b.EndTime FROM ProductionBatch b WHERE b.EntityId = EntityId AND (PlantId = 0 OR b.PlantId = PlantId)
                     AND b.IsDeleted = 0 AND b.EndTime IS NOT NULL ORDER BY b.BatchId DESC LIMIT 1)) AS StartTime;
END //

-- The furnace's average melting minutes over its heats.
DROP PROCEDURE IF EXISTS GetFurnaceAvgMin //
CREATE PROCEDURE GetFurnaceAvgMin(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT, IN Furnace VARCHAR(200))
BEGIN
    SELECT Furnace AS Furnace, IFNULL(ROUND(AVG(CAST(b.TimeDuration AS DECIMAL(18,2))), 2), 0) AS AvgMin, COUNT(b.BatchId) AS Heats
    FROM ProductionBatch b
    WHERE b.Furnace = Furnace AND b.EntityId = EntityId AND b.IsDeleted = 0 AND IFNULL(b.TimeDuration, '') <> '';
END //

-- What the heat consumed, item by item.
DROP PROCEDURE IF EXISTS FetchConsumptionPlanWise //
CREATE PROCEDURE FetchConsumptionPlanWise(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT c.PurchaseItemId, i.ItemName, c.Type, SUM(c.ChargingQty) AS ConsumptionQty, SUM(c.ReturnQty) AS ReturnQty
    FROM BatchChargeConsumption c LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = c.PurchaseItemId
    WHERE c.BatchId = BatchId GROUP BY c.PurchaseItemId, i.ItemName, c.Type ORDER BY i.ItemName;
END //

-- The item's stock batches in the plant, oldest first, with what the heat took from each.
DROP PROCEDURE IF EXISTS FetchConsumptionBatchPlanItemWise //
CREATE PROCEDURE FetchConsumptionBatchPlanItemWise(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT, IN PurchaseItemId CHAR(36))
BEGIN
    SELECT s.RawBatchId, s.RawBatchNo, s.PurchaseItemId, s.BatchStock,
        IFNULL((SELECT SUM(d.ConsumptionQty) FROM ConsumptionBatchDetail d JOIN ProductionBatch b ON b.BatchId = BatchId
                WHERE d.RawBatchId = s.RawBatchId AND d.ReferenceId = CAST(b.BatchId AS CHAR)), 0) AS ConsumptionQty,
        0.0e0 AS TransactionQty, 0.0e0 AS ActualQty
    FROM ItemBatchStock s
    WHERE s.PurchaseItemId = PurchaseItemId AND s.PlantId = PlantId
    ORDER BY s.RawBatchId;
END //

-- The heat's BatchID (0 when there is none), by id or by heat number.
DROP PROCEDURE IF EXISTS GetBatchID //
CREATE PROCEDURE GetBatchID(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT, IN HeatNo VARCHAR(100))
BEGIN
    SELECT IFNULL(MAX(b.BatchId), 0) AS BatchID FROM ProductionBatch b
    WHERE b.IsDeleted = 0 AND ((BatchId > 0 AND b.BatchId = BatchId) OR (IFNULL(HeatNo, '') <> '' AND b.HeatNo = HeatNo AND b.EntityId = EntityId));
END //

DROP PROCEDURE IF EXISTS GetConsumptionDataProduction //
CREATE PROCEDURE GetConsumptionDataProduction(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT b.BatchId, b.BatchNo, b.HeatNo, b.EntryNo, b.ProductionDate, b.Furnace, b.Shift, b.Melter, b.MetalId, b.ChargeName,
        IFNULL((SELECT MAX(d.PlanMasterId) FROM PouringDetail d WHERE d.BatchId = b.BatchId AND d.DetailType = 'Reason'), 0) AS PlanMasterID
    FROM ProductionBatch b WHERE b.BatchId = BatchId;
END //

-- The charge items of the heat with what it charged and returned of each.
DROP PROCEDURE IF EXISTS GetDataForConsumptionEditqtyCTYPE //
CREATE PROCEDURE GetDataForConsumptionEditqtyCTYPE(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT, IN MetalId INT, IN ChargeName VARCHAR(200))
BEGIN
    SELECT c.PurchaseItemId AS purchaseItemId, i.ItemName, c.Type, IFNULL(d.Ratio, 0) AS ratio, IFNULL(d.RRType, 1) AS RRType,
        c.ChargingQty AS chargingQnty, c.ChargingQty AS ConsumptionQty, c.ReturnQty AS returnqty, c.ReturnQty AS hidenqty, c.BatchId AS batchid,
        IFNULL((SELECT SUM(s.BatchStock) FROM ItemBatchStock s WHERE s.PurchaseItemId = c.PurchaseItemId AND s.PlantId = PlantId), 0) AS Stock,
        IFNULL((SELECT SUM(s.BatchStock) FROM ItemBatchStock s WHERE s.PurchaseItemId = c.PurchaseItemId AND s.PlantId = PlantId), 0) + c.ChargingQty AS StockTemp,
        IFNULL((SELECT SUM(s.BatchStock) FROM ItemBatchStock s WHERE s.PurchaseItemId = c.PurchaseItemId AND s.PlantId = PlantId), 0) AS stockqty
    FROM BatchChargeConsumption c
    LEFT JOIN ChargeMaster m ON m.ChargeName = ChargeName AND m.EntityId = EntityId
    LEFT JOIN ChargeDetail d ON d.ChargeId = m.ChargeId AND d.PurchaseItemId = c.PurchaseItemId
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = c.PurchaseItemId
    WHERE c.BatchId = BatchId ORDER BY c.ConsumptionId;
END //

DROP PROCEDURE IF EXISTS GetRRValueMeltingConvertToRR //
CREATE PROCEDURE GetRRValueMeltingConvertToRR(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT c.PurchaseItemId, i.ItemName, c.ReturnQty AS RRQty
    FROM BatchChargeConsumption c LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = c.PurchaseItemId
    WHERE c.BatchId = BatchId AND c.Type = 'R' ORDER BY c.ConsumptionId;
END //

DROP PROCEDURE IF EXISTS GetDateWiseHeatDtl //
CREATE PROCEDURE GetDateWiseHeatDtl(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT, IN MeltingDate DATETIME)
BEGIN
    SELECT b.BatchId, b.BatchNo, b.HeatNo, b.Furnace, b.Shift, b.Melter, b.MetalName, b.StartTime, b.EndTime, b.TimeDuration
    FROM ProductionBatch b
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0 AND DATE(b.ProductionDate) = DATE(MeltingDate) AND (PlantId = 0 OR b.PlantId = PlantId)
    ORDER BY b.BatchId;
END //

-- Melted heats with nothing poured from them yet.
DROP PROCEDURE IF EXISTS GetPendingHeatDetails //
CREATE PROCEDURE GetPendingHeatDetails(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT b.BatchId, b.BatchNo, b.HeatNo, b.ProductionDate, b.Furnace, b.MetalName, b.ChargeName
    FROM ProductionBatch b
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0 AND b.BatchType = 3 AND (PlantId = 0 OR b.PlantId = PlantId)
      AND NOT EXISTS (SELECT 1 FROM ProductionCasting c WHERE c.BatchId = b.BatchId)
    ORDER BY b.BatchId;
END //

-- The heat's consumption per item against the stock batches it was taken from.
DROP PROCEDURE IF EXISTS GetBatchWiseCorrection //
CREATE PROCEDURE GetBatchWiseCorrection(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT c.PurchaseItemId, i.ItemName, SUM(c.ChargingQty) AS ConsumptionQty,
        IFNULL((SELECT SUM(d.ConsumptionQty) FROM ConsumptionBatchDetail d WHERE d.ReferenceId = CAST(BatchId AS CHAR) AND d.PurchaseItemId = c.PurchaseItemId), 0) AS BatchQty
    FROM BatchChargeConsumption c LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = c.PurchaseItemId
    WHERE c.BatchId = BatchId GROUP BY c.PurchaseItemId, i.ItemName;
END //

DROP PROCEDURE IF EXISTS GetBatchWiseCorrectionDetails //
CREATE PROCEDURE GetBatchWiseCorrectionDetails(IN BatchId BIGINT, IN EntityId INT, IN PlantId BIGINT)
BEGIN
    SELECT d.ConsumptionBatchId, d.PurchaseItemId, d.RawBatchId, s.RawBatchNo, d.ConsumptionQty, s.BatchStock
    FROM ConsumptionBatchDetail d JOIN ItemBatchStock s ON s.RawBatchId = d.RawBatchId
    WHERE d.ReferenceId = CAST(BatchId AS CHAR) ORDER BY d.PurchaseItemId, d.RawBatchId;
END //

-- The charge's items with their ratio and plant stock, and what the heat already charged of each.
DROP PROCEDURE IF EXISTS GetChargingEntryMelting //
CREATE PROCEDURE GetChargingEntryMelting(IN MetalId INT, IN ChargeName VARCHAR(200), IN IsConsumptionMethod TINYINT(1), IN InitialLoad INT,
    IN EntityId INT, IN PlantId INT, IN BatchId BIGINT)
BEGIN
    SELECT d.PurchaseItemId AS purchaseitemid, i.ItemName, d.Type, d.Ratio AS ratio, d.RRType, m.ChargeId, m.ChargeName, MetalId AS MetalID,
        IFNULL((SELECT SUM(s.BatchStock) FROM ItemBatchStock s WHERE s.PurchaseItemId = d.PurchaseItemId AND s.PlantId = PlantId), 0) AS Stock,
        IFNULL((SELECT SUM(s.BatchStock) FROM ItemBatchStock s WHERE s.PurchaseItemId = d.PurchaseItemId AND s.PlantId = PlantId), 0) AS stockqty,
        IFNULL((SELECT SUM(c.ChargingQty) FROM BatchChargeConsumption c WHERE c.BatchId = BatchId AND c.PurchaseItemId = d.PurchaseItemId), 0) AS chargingQnty,
        IFNULL((SELECT SUM(c.ReturnQty) FROM BatchChargeConsumption c WHERE c.BatchId = BatchId AND c.PurchaseItemId = d.PurchaseItemId), 0) AS RRQty,
        IFNULL((SELECT SUM(c.ReturnQty) FROM BatchChargeConsumption c WHERE c.BatchId = BatchId AND c.PurchaseItemId = d.PurchaseItemId), 0) AS returnqty,
        IFNULL((SELECT SUM(c.ReturnQty) FROM BatchChargeConsumption c WHERE c.BatchId = BatchId AND c.PurchaseItemId = d.PurchaseItemId), 0) AS hidenqtyRR,
        BatchId AS batchid
    FROM ChargeMaster m JOIN ChargeDetail d ON d.ChargeId = m.ChargeId
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = d.PurchaseItemId
    WHERE m.ChargeName = ChargeName AND m.EntityId = EntityId
    ORDER BY d.ChargeDetailId;
END //

-- Reports, charts and dashboards

DROP PROCEDURE IF EXISTS GetStdVsActualConsumption //
CREATE PROCEDURE GetStdVsActualConsumption(IN `EntityId` INT,
    IN `PlantId` BIGINT,
    IN `Batchid` BIGINT,
    IN `MetalID` INT,
    IN `StartDate` DATETIME,
    IN `EndDate` DATETIME)
BEGIN
    SELECT pb.BatchNo, pb.HeatNo, DATE(pb.ProductionDate) AS ProductionDate, pim.ItemName, ROUND(SUM(b.ChargingQty), 3) AS ActualQty, ROUND(SUM(b.ChargingQty - IFNULL(b.ReturnQty, 0)), 3) AS NetQty, ROUND(SUM(IFNULL(b.LossKg, 0)), 3) AS LossKg
    FROM BatchChargeConsumption b JOIN ProductionBatch pb ON pb.BatchId = b.BatchId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = b.PurchaseItemId
    WHERE pb.EntityId = EntityId AND (IFNULL(PlantId, 0) = 0 OR pb.PlantId = PlantId) AND (IFNULL(Batchid, 0) = 0 OR pb.BatchId = Batchid) AND (IFNULL(MetalID, 0) = 0 OR pb.MetalId = MetalID)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate >= DATE(StartDate)) AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
    GROUP BY pb.BatchId, pb.BatchNo, pb.HeatNo, pb.ProductionDate, pim.ItemName
    ORDER BY pb.ProductionDate, pb.BatchId;
END //

-- Production process: melting entries changed from the web page (header, tappings, linings, charge with its
-- stock batches, return material, documents), consumption corrections and the heat lookups of the melting page.

-- Charge lines of a heat: each line's consumption (Type C) and the stock batches it was taken from (taken out of their stock).
DROP PROCEDURE IF EXISTS SaveMeltingCharge //
CREATE PROCEDURE SaveMeltingCharge(IN BatchId BIGINT, IN EntityId INT, IN PlantId INT, IN ChargeRows LONGTEXT)
BEGIN
    INSERT INTO BatchChargeConsumption (BatchId, EntityId, PurchaseItemId, Type, ChargingQty)
    SELECT BatchId, EntityId, j.purchaseitemid, 'C', IFNULL(j.chargingQnty, 0)
    FROM JSON_TABLE(IFNULL(ChargeRows, '[]'), '$[*]' COLUMNS (purchaseitemid VARCHAR(36) PATH '$.purchaseitemid', chargingQnty DOUBLE PATH '$.chargingQnty',
        ExcludeInConsumption INT PATH '$.ExcludeInConsumption')) j
    WHERE IFNULL(j.purchaseitemid, '') <> '' AND IFNULL(j.chargingQnty, 0) > 0 AND IFNULL(j.ExcludeInConsumption, 0) = 0;
    CALL SaveProcessConsumption(CAST(BatchId AS CHAR), (SELECT JSON_ARRAYAGG(JSON_OBJECT('RawBatchId', b.RawBatchId, 'PurchaseItemId', IFNULL(NULLIF(b.BatchItemId, ''), b.purchaseitemid),
            'ConsumptionQty', b.ConsumptionQty))
        FROM JSON_TABLE(IFNULL(ChargeRows, '[]'), '$[*]' COLUMNS (purchaseitemid VARCHAR(36) PATH '$.purchaseitemid', ExcludeInConsumption INT PATH '$.ExcludeInConsumption',
            NESTED PATH '$.BatchDetails[*]' COLUMNS (RawBatchId INT PATH '$.RawBatchId', BatchItemId VARCHAR(36) PATH '$.PurchaseItemId', ConsumptionQty DOUBLE PATH '$.ConsumptionQty'))) b
        WHERE IFNULL(b.ExcludeInConsumption, 0) = 0 AND IFNULL(b.RawBatchId, 0) > 0), EntityId, PlantId);
END //

-- Gives back a heat's charge (its stock batches back into stock) and forgets it.
DROP PROCEDURE IF EXISTS RemoveMeltingCharge //
CREATE PROCEDURE RemoveMeltingCharge(IN BatchId BIGINT)
BEGIN
    CALL ReverseProcessConsumption(CAST(BatchId AS CHAR));
    DELETE FROM BatchChargeConsumption WHERE BatchChargeConsumption.BatchId = BatchId AND BatchChargeConsumption.Type = 'C';
END //

-- Return material (runners and risers) booked against the heat, replacing what it held.
DROP PROCEDURE IF EXISTS SaveMeltingReturns //
CREATE PROCEDURE SaveMeltingReturns(IN BatchId BIGINT, IN EntityId INT, IN RRRows LONGTEXT)
BEGIN
    DELETE FROM BatchChargeConsumption WHERE BatchChargeConsumption.BatchId = BatchId AND BatchChargeConsumption.Type = 'R';
    INSERT INTO BatchChargeConsumption (BatchId, EntityId, PurchaseItemId, Type, ReturnQty)
    SELECT BatchId, EntityId, j.purchaseItemId, 'R', IFNULL(CAST(NULLIF(j.RRQty, '') AS DOUBLE), 0)
    FROM JSON_TABLE(IFNULL(RRRows, '[]'), '$[*]' COLUMNS (purchaseItemId VARCHAR(36) PATH '$.purchaseItemId', RRQty VARCHAR(50) PATH '$.RRQty')) j
    WHERE IFNULL(j.purchaseItemId, '') <> '' AND IFNULL(CAST(NULLIF(j.RRQty, '') AS DOUBLE), 0) > 0;
END //

-- Documents of a heat: the new ones stored (ImageType 1 photos, 2 reference documents), the listed ones removed.
DROP PROCEDURE IF EXISTS SaveMeltingImages //
CREATE PROCEDURE SaveMeltingImages(IN BatchId BIGINT, IN ImageType INT, IN ImageRows LONGTEXT, IN DeleteImageRows LONGTEXT)
BEGIN
    DELETE bi FROM BatchImage bi
    JOIN JSON_TABLE(IFNULL(DeleteImageRows, '[]'), '$[*]' COLUMNS (Photo VARCHAR(500) PATH '$.Photo', FileName VARCHAR(500) PATH '$.FileName')) d
        ON bi.Photo = IFNULL(NULLIF(d.Photo, ''), d.FileName)
    WHERE bi.BatchId = BatchId AND bi.ImageType = ImageType;
    INSERT INTO BatchImage (BatchId, ImageType, Photo, SrNo)
    SELECT BatchId, ImageType, IFNULL(NULLIF(j.Photo, ''), j.FileName), IFNULL(j.SrNo, 0)
    FROM JSON_TABLE(IFNULL(ImageRows, '[]'), '$[*]' COLUMNS (Photo VARCHAR(500) PATH '$.Photo', FileName VARCHAR(500) PATH '$.FileName', SrNo INT PATH '$.SrNo')) j
    WHERE IFNULL(NULLIF(j.Photo, ''), j.FileName) IS NOT NULL;
END //

-- Tappings of the heat (replacing what it held) and the furnace's new lining numbers.
DROP PROCEDURE IF EXISTS SaveMeltingTappingLining //
CREATE PROCEDURE SaveMeltingTappingLining(IN BatchId BIGINT, IN FurnaceId INT, IN TappingRows LONGTEXT, IN LiningRows LONGTEXT)
BEGIN
    DELETE FROM MeltingTapping WHERE MeltingTapping.BatchId = BatchId;
    INSERT INTO MeltingTapping (BatchId, SrNo, TappingTime, TappingQty, TappingTemp)
    SELECT BatchId, IFNULL(j.SrNo, 0), j.TappingTime, IFNULL(j.TappingQty, 0), j.TappingTemp
    FROM JSON_TABLE(IFNULL(TappingRows, '[]'), '$[*]' COLUMNS (SrNo INT PATH '$.SrNo', TappingTime VARCHAR(50) PATH '$.TappingTime', TappingQty DOUBLE PATH '$.TappingQty',
        TappingTemp VARCHAR(50) PATH '$.TappingTemp')) j;
    INSERT INTO FurnaceLining (FurnaceId, LiningNo)
    SELECT DISTINCT FurnaceId, j.LiningNo
    FROM JSON_TABLE(IFNULL(LiningRows, '[]'), '$[*]' COLUMNS (LiningNo INT PATH '$.LiningNo')) j
    WHERE IFNULL(FurnaceId, 0) > 0 AND IFNULL(j.LiningNo, 0) > 0
      AND NOT EXISTS (SELECT 1 FROM FurnaceLining l WHERE l.FurnaceId = FurnaceId AND l.LiningNo = j.LiningNo);
END //

-- Changes a melting entry: its header, tappings, linings, charge (given back, then taken anew), returns and documents.
DROP PROCEDURE IF EXISTS UpdateMeltingEntry //
CREATE PROCEDURE UpdateMeltingEntry(IN BatchId BIGINT, IN BatchNo VARCHAR(100), IN MetalId INT, IN EntityId INT, IN PlantId INT, IN FurnaceId INT, IN Furnace VARCHAR(200), IN Shift VARCHAR(50),
    IN LogsheetNo VARCHAR(50), IN ProductionDate DATETIME, IN StartTime DATETIME, IN EndTime DATETIME, IN TimeDuration VARCHAR(50), IN MeltingTemp VARCHAR(50), IN Reason VARCHAR(500),
    IN ModifiedBy INT, IN FromDate DATETIME, IN ToDate DATETIME, IN ConsumptionMethod TINYINT(1), IN IsInwardBatchWise TINYINT(1), IN IsPouring TINYINT(1), IN IsMeltConvertToRR TINYINT(1),
    IN TappingRows LONGTEXT, IN LiningRows LONGTEXT, IN RRRows LONGTEXT, IN ChargeRows LONGTEXT, IN ImageRows LONGTEXT, IN DeleteImageRows LONGTEXT)
BEGIN
    UPDATE ProductionBatch b
    SET b.BatchNo = IFNULL(NULLIF(BatchNo, ''), b.BatchNo), b.MetalId = IFNULL(NULLIF(MetalId, 0), b.MetalId), b.FurnaceId = IFNULL(NULLIF(FurnaceId, 0), b.FurnaceId),
        b.Furnace = IFNULL(Furnace, b.Furnace), b.Shift = IFNULL(Shift, b.Shift), b.LogsheetNo = IFNULL(LogsheetNo, b.LogsheetNo),
        b.ProductionDate = IF(YEAR(ProductionDate) > 1, ProductionDate, b.ProductionDate), b.StartTime = IF(YEAR(StartTime) > 1, DATE_FORMAT(StartTime, '%Y-%m-%d %H:%i:%s'), b.StartTime),
        b.EndTime = IF(YEAR(EndTime) > 1, DATE_FORMAT(EndTime, '%Y-%m-%d %H:%i:%s'), b.EndTime), b.TimeDuration = IFNULL(TimeDuration, b.TimeDuration),
        b.MeltingTemp = IFNULL(MeltingTemp, b.MeltingTemp), b.HeatTimeReason = IFNULL(Reason, b.HeatTimeReason), b.ModifiedOn = NOW()
    WHERE b.BatchId = BatchId AND b.IsDeleted = 0;
    IF ROW_COUNT() > 0 THEN
        CALL SaveMeltingTappingLining(BatchId, FurnaceId, TappingRows, LiningRows);
        CALL RemoveMeltingCharge(BatchId);
        CALL SaveMeltingCharge(BatchId, EntityId, PlantId, ChargeRows);
        CALL SaveMeltingReturns(BatchId, EntityId, RRRows);
        CALL SaveMeltingImages(BatchId, 1, ImageRows, DeleteImageRows);
        INSERT INTO BatchEditLog (BatchId, EntryType, Action, Details, EditedOn) VALUES (BatchId, 'Melting', 'Update', CONCAT('User ', ModifiedBy), NOW());
    END IF;
END //

-- Changes only the consumption of a heat: its charge and return material (and adds documents).
DROP PROCEDURE IF EXISTS UpdateConsumptionDetails //
CREATE PROCEDURE UpdateConsumptionDetails(IN BatchId BIGINT, IN BatchNo VARCHAR(100), IN MetalId INT, IN EntityId INT, IN PlantId INT, IN FurnaceId INT, IN Furnace VARCHAR(200), IN Shift VARCHAR(50),
    IN LogsheetNo VARCHAR(50), IN ProductionDate DATETIME, IN StartTime DATETIME, IN EndTime DATETIME, IN TimeDuration VARCHAR(50), IN MeltingTemp VARCHAR(50), IN Reason VARCHAR(500),
    IN ModifiedBy INT, IN FromDate DATETIME, IN ToDate DATETIME, IN ConsumptionMethod TINYINT(1), IN IsInwardBatchWise TINYINT(1), IN IsPouring TINYINT(1), IN IsMeltConvertToRR TINYINT(1),
    IN ChargeRows LONGTEXT, IN RRRows LONGTEXT, IN ImageRows LONGTEXT)
BEGIN
    IF EXISTS (SELECT 1 FROM ProductionBatch b WHERE b.BatchId = BatchId AND b.IsDeleted = 0) THEN
        CALL RemoveMeltingCharge(BatchId);
        CALL SaveMeltingCharge(BatchId, EntityId, PlantId, ChargeRows);
        CALL SaveMeltingReturns(BatchId, EntityId, RRRows);
        CALL SaveMeltingImages(BatchId, 1, ImageRows, NULL);
        UPDATE ProductionBatch b SET b.ModifiedOn = NOW() WHERE b.BatchId = BatchId;
    END IF;
END //

-- Heats melted between the two dates (the production date alone when no range is given) at the furnace.
DROP PROCEDURE IF EXISTS GetHeatDateWise //
CREATE PROCEDURE GetHeatDateWise(IN BatchId BIGINT, IN BatchNo VARCHAR(100), IN MetalId INT, IN EntityId INT, IN PlantId INT, IN FurnaceId INT, IN Furnace VARCHAR(200), IN Shift VARCHAR(50),
    IN LogsheetNo VARCHAR(50), IN ProductionDate DATETIME, IN StartTime DATETIME, IN EndTime DATETIME, IN TimeDuration VARCHAR(50), IN MeltingTemp VARCHAR(50), IN Reason VARCHAR(500),
    IN ModifiedBy INT, IN FromDate DATETIME, IN ToDate DATETIME, IN ConsumptionMethod TINYINT(1), IN IsInwardBatchWise TINYINT(1), IN IsPouring TINYINT(1), IN IsMeltConvertToRR TINYINT(1))
BEGIN
    SELECT b.BatchId, b.BatchNo, b.HeatNo, DATE_FORMAT(b.ProductionDate, '%d-%m-%Y') AS ProductionDate, b.Furnace, b.Shift, b.MetalName, b.ChargeName,
           b.StartTime, b.EndTime, b.TimeDuration, b.MeltingTemp, b.LogsheetNo
    FROM ProductionBatch b
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0 AND (IFNULL(PlantId, 0) = 0 OR b.PlantId = PlantId) AND (IFNULL(FurnaceId, 0) = 0 OR b.FurnaceId = FurnaceId)
      AND DATE(b.ProductionDate) BETWEEN DATE(IF(YEAR(FromDate) > 1, FromDate, ProductionDate)) AND DATE(IF(YEAR(ToDate) > 1, ToDate, ProductionDate))
    ORDER BY b.ProductionDate, b.BatchId;
END //

-- Changes a heat's timings, temperature, log sheet and reason, and its photos.
DROP PROCEDURE IF EXISTS UpdateHeatDetails //
CREATE PROCEDURE UpdateHeatDetails(IN BatchId BIGINT, IN BatchNo VARCHAR(100), IN MetalId INT, IN EntityId INT, IN PlantId INT, IN FurnaceId INT, IN Furnace VARCHAR(200), IN Shift VARCHAR(50),
    IN LogsheetNo VARCHAR(50), IN ProductionDate DATETIME, IN StartTime DATETIME, IN EndTime DATETIME, IN TimeDuration VARCHAR(50), IN MeltingTemp VARCHAR(50), IN Reason VARCHAR(500),
    IN ModifiedBy INT, IN FromDate DATETIME, IN ToDate DATETIME, IN ConsumptionMethod TINYINT(1), IN IsInwardBatchWise TINYINT(1), IN IsPouring TINYINT(1), IN IsMeltConvertToRR TINYINT(1),
    IN ImageRows LONGTEXT, IN DeleteImageRows LONGTEXT)
BEGIN
    UPDATE ProductionBatch b
    SET b.StartTime = IF(YEAR(StartTime) > 1, DATE_FORMAT(StartTime, '%Y-%m-%d %H:%i:%s'), b.StartTime), b.EndTime = IF(YEAR(EndTime) > 1, DATE_FORMAT(EndTime, '%Y-%m-%d %H:%i:%s'), b.EndTime),
        b.TimeDuration = IFNULL(TimeDuration, b.TimeDuration), b.MeltingTemp = IFNULL(MeltingTemp, b.MeltingTemp), b.LogsheetNo = IFNULL(LogsheetNo, b.LogsheetNo),
        b.HeatTimeReason = IFNULL(Reason, b.HeatTimeReason), b.ModifiedOn = NOW()
    WHERE b.BatchId = BatchId AND b.IsDeleted = 0;
    IF ROW_COUNT() > 0 THEN
        CALL SaveMeltingImages(BatchId, 1, ImageRows, DeleteImageRows);
    END IF;
END //

-- Reference documents of a heat: added and removed.
DROP PROCEDURE IF EXISTS UpdateRefDoc //
CREATE PROCEDURE UpdateRefDoc(IN BatchId BIGINT, IN ImageRows LONGTEXT, IN DeleteImageRows LONGTEXT)
BEGIN
    CALL SaveMeltingImages(BatchId, 2, ImageRows, DeleteImageRows);
END //

-- Completes a heat: its end time, duration and the reason for its time, and marks it passed out.
DROP PROCEDURE IF EXISTS HeatCompletionDetails //
CREATE PROCEDURE HeatCompletionDetails(IN BatchId BIGINT, IN BatchNo VARCHAR(100), IN MetalId INT, IN EntityId INT, IN PlantId INT, IN FurnaceId INT, IN Furnace VARCHAR(200), IN Shift VARCHAR(50),
    IN LogsheetNo VARCHAR(50), IN ProductionDate DATETIME, IN StartTime DATETIME, IN EndTime DATETIME, IN TimeDuration VARCHAR(50), IN MeltingTemp VARCHAR(50), IN Reason VARCHAR(500),
    IN ModifiedBy INT, IN FromDate DATETIME, IN ToDate DATETIME, IN ConsumptionMethod TINYINT(1), IN IsInwardBatchWise TINYINT(1), IN IsPouring TINYINT(1), IN IsMeltConvertToRR TINYINT(1))
BEGIN
    UPDATE ProductionBatch b
    SET b.EndTime = IF(YEAR(EndTime) > 1, DATE_FORMAT(EndTime, '%Y-%m-%d %H:%i:%s'), DATE_FORMAT(NOW(), '%Y-%m-%d %H:%i:%s')),
        b.TimeDuration = IFNULL(TimeDuration, b.TimeDuration), b.HeatTimeReason = IFNULL(Reason, b.HeatTimeReason), b.PassOut = 1, b.ModifiedOn = NOW()
    WHERE b.BatchId = BatchId AND b.IsDeleted = 0;
END //

-- A consumption correction: further charge booked against the heat, batch by batch.
DROP PROCEDURE IF EXISTS InsertCorrectionDetails //
CREATE PROCEDURE InsertCorrectionDetails(IN BatchId BIGINT, IN BatchNo VARCHAR(100), IN MetalId INT, IN EntityId INT, IN PlantId INT, IN FurnaceId INT, IN Furnace VARCHAR(200), IN Shift VARCHAR(50),
    IN LogsheetNo VARCHAR(50), IN ProductionDate DATETIME, IN StartTime DATETIME, IN EndTime DATETIME, IN TimeDuration VARCHAR(50), IN MeltingTemp VARCHAR(50), IN Reason VARCHAR(500),
    IN ModifiedBy INT, IN FromDate DATETIME, IN ToDate DATETIME, IN ConsumptionMethod TINYINT(1), IN IsInwardBatchWise TINYINT(1), IN IsPouring TINYINT(1), IN IsMeltConvertToRR TINYINT(1),
    IN ChargeRows LONGTEXT)
BEGIN
    IF EXISTS (SELECT 1 FROM ProductionBatch b WHERE b.BatchId = BatchId AND b.IsDeleted = 0) THEN
        CALL SaveMeltingCharge(BatchId, EntityId, PlantId, ChargeRows);
        INSERT INTO BatchEditLog (BatchId, EntryType, Action, Details, EditedOn) VALUES (BatchId, 'Melting', 'Correction', CONCAT('User ', ModifiedBy), NOW());
    END IF;
END //

-- A correction of stored charge lines (by consumption id): each line's quantity changed and its item's batches taken anew.
DROP PROCEDURE IF EXISTS UpdateCorrectionDetails //
CREATE PROCEDURE UpdateCorrectionDetails(IN BatchId BIGINT, IN BatchNo VARCHAR(100), IN MetalId INT, IN EntityId INT, IN PlantId INT, IN FurnaceId INT, IN Furnace VARCHAR(200), IN Shift VARCHAR(50),
    IN LogsheetNo VARCHAR(50), IN ProductionDate DATETIME, IN StartTime DATETIME, IN EndTime DATETIME, IN TimeDuration VARCHAR(50), IN MeltingTemp VARCHAR(50), IN Reason VARCHAR(500),
    IN ModifiedBy INT, IN FromDate DATETIME, IN ToDate DATETIME, IN ConsumptionMethod TINYINT(1), IN IsInwardBatchWise TINYINT(1), IN IsPouring TINYINT(1), IN IsMeltConvertToRR TINYINT(1),
    IN ChargeRows LONGTEXT)
BEGIN
    DECLARE vRef CHAR(36) DEFAULT CAST(BatchId AS CHAR);
    DROP TEMPORARY TABLE IF EXISTS m9b_correction;
    CREATE TEMPORARY TABLE m9b_correction AS
    SELECT j.consumptionID, j.purchaseitemid, IFNULL(j.chargingQnty, 0) AS Qty
    FROM JSON_TABLE(IFNULL(ChargeRows, '[]'), '$[*]' COLUMNS (consumptionID BIGINT PATH '$.consumptionID', purchaseitemid VARCHAR(36) PATH '$.purchaseitemid',
        chargingQnty DOUBLE PATH '$.chargingQnty')) j
    WHERE IFNULL(j.consumptionID, 0) > 0;
    UPDATE BatchChargeConsumption c JOIN m9b_correction t ON t.consumptionID = c.ConsumptionId
    SET c.ChargingQty = t.Qty
    WHERE c.BatchId = BatchId;
    UPDATE ItemBatchStock s JOIN (SELECT d.RawBatchId, SUM(d.ConsumptionQty) AS Qty FROM ConsumptionBatchDetail d
                                  WHERE d.ReferenceId = vRef AND d.PurchaseItemId IN (SELECT t.purchaseitemid FROM m9b_correction t) GROUP BY d.RawBatchId) d ON d.RawBatchId = s.RawBatchId
    SET s.BatchStock = s.BatchStock + d.Qty;
    DELETE FROM ConsumptionBatchDetail WHERE ConsumptionBatchDetail.ReferenceId = vRef AND ConsumptionBatchDetail.PurchaseItemId IN (SELECT t.purchaseitemid FROM m9b_correction t);
    CALL SaveProcessConsumption(vRef, (SELECT JSON_ARRAYAGG(JSON_OBJECT('RawBatchId', b.RawBatchId, 'PurchaseItemId', IFNULL(NULLIF(b.BatchItemId, ''), b.purchaseitemid),
            'ConsumptionQty', b.ConsumptionQty))
        FROM JSON_TABLE(IFNULL(ChargeRows, '[]'), '$[*]' COLUMNS (purchaseitemid VARCHAR(36) PATH '$.purchaseitemid',
            NESTED PATH '$.BatchDetails[*]' COLUMNS (RawBatchId INT PATH '$.RawBatchId', BatchItemId VARCHAR(36) PATH '$.PurchaseItemId', ConsumptionQty DOUBLE PATH '$.ConsumptionQty'))) b
        WHERE IFNULL(b.RawBatchId, 0) > 0), EntityId, PlantId);
    DROP TEMPORARY TABLE IF EXISTS m9b_correction;
END //

-- How many charge lines the heat has consumed (0: nothing charged yet).
DROP PROCEDURE IF EXISTS CheckConsumption //
CREATE PROCEDURE CheckConsumption(IN BatchId BIGINT, IN BatchNo VARCHAR(100), IN MetalId INT, IN EntityId INT, IN PlantId INT, IN FurnaceId INT, IN Furnace VARCHAR(200), IN Shift VARCHAR(50),
    IN LogsheetNo VARCHAR(50), IN ProductionDate DATETIME, IN StartTime DATETIME, IN EndTime DATETIME, IN TimeDuration VARCHAR(50), IN MeltingTemp VARCHAR(50), IN Reason VARCHAR(500),
    IN ModifiedBy INT, IN FromDate DATETIME, IN ToDate DATETIME, IN ConsumptionMethod TINYINT(1), IN IsInwardBatchWise TINYINT(1), IN IsPouring TINYINT(1), IN IsMeltConvertToRR TINYINT(1))
BEGIN
    SELECT COUNT(*) FROM BatchChargeConsumption c WHERE c.BatchId = BatchId AND c.Type = 'C';
END //

-- A new heat of the sand-pouring screen, with its tappings, linings, charge, returns and photos.
DROP PROCEDURE IF EXISTS InsertProductionSandPouring //
CREATE PROCEDURE InsertProductionSandPouring(IN BatchId BIGINT, IN BatchNo VARCHAR(100), IN MetalId INT, IN EntityId INT, IN PlantId INT, IN FurnaceId INT, IN Furnace VARCHAR(200), IN Shift VARCHAR(50),
    IN LogsheetNo VARCHAR(50), IN ProductionDate DATETIME, IN StartTime DATETIME, IN EndTime DATETIME, IN TimeDuration VARCHAR(50), IN MeltingTemp VARCHAR(50), IN Reason VARCHAR(500),
    IN ModifiedBy INT, IN FromDate DATETIME, IN ToDate DATETIME, IN ConsumptionMethod TINYINT(1), IN IsInwardBatchWise TINYINT(1), IN IsPouring TINYINT(1), IN IsMeltConvertToRR TINYINT(1),
    IN TappingRows LONGTEXT, IN LiningRows LONGTEXT, IN RRRows LONGTEXT, IN ChargeRows LONGTEXT, IN ImageRows LONGTEXT)
BEGIN
    DECLARE vBatch BIGINT;
    INSERT INTO ProductionBatch (BatchNo, HeatNo, EntityId, PlantId, MetalId, MetalName, FurnaceId, Furnace, Shift, BatchType, ProductionDate, LogsheetNo, StartTime, EndTime,
        TimeDuration, MeltingTemp, HeatTimeReason, CreatedBy)
    SELECT BatchNo, BatchNo, EntityId, NULLIF(PlantId, 0), NULLIF(MetalId, 0), (SELECT m.MetalName FROM MetalMaster m WHERE m.MetalId = MetalId), NULLIF(FurnaceId, 0),
           IFNULL(Furnace, (SELECT f.FurnaceName FROM FurnaceMaster f WHERE f.FurnaceId = FurnaceId)), Shift, IF(IsPouring, 1, 3), IF(YEAR(ProductionDate) > 1, ProductionDate, NOW()),
           LogsheetNo, IF(YEAR(StartTime) > 1, DATE_FORMAT(StartTime, '%Y-%m-%d %H:%i:%s'), NULL), IF(YEAR(EndTime) > 1, DATE_FORMAT(EndTime, '%Y-%m-%d %H:%i:%s'), NULL),
           TimeDuration, MeltingTemp, Reason, ModifiedBy;
    SET vBatch = LAST_INSERT_ID();
    CALL SaveMeltingTappingLining(vBatch, FurnaceId, TappingRows, LiningRows);
    CALL SaveMeltingCharge(vBatch, EntityId, PlantId, ChargeRows);
    CALL SaveMeltingReturns(vBatch, EntityId, RRRows);
    CALL SaveMeltingImages(vBatch, 1, ImageRows, NULL);
END //

-- How many heats the furnace's current lining has done, and the lining number.
DROP PROCEDURE IF EXISTS GetLifeofLining //
CREATE PROCEDURE GetLifeofLining(IN FurnaceId INT, IN EntityId INT)
BEGIN
    SELECT IFNULL(MAX(l.LiningNo), 0) AS LiningNo,
           (SELECT COUNT(*) FROM ProductionBatch b WHERE b.FurnaceId = FurnaceId AND b.EntityId = EntityId AND b.IsDeleted = 0) AS LifeofLining
    FROM FurnaceLining l WHERE l.FurnaceId = FurnaceId;
END //

-- The number of the furnace's heats.
DROP PROCEDURE IF EXISTS GetHeatLineNumber //
CREATE PROCEDURE GetHeatLineNumber(IN FurnaceId INT)
BEGIN
    SELECT COUNT(*) AS NoofHeat FROM ProductionBatch b WHERE b.FurnaceId = FurnaceId AND b.IsDeleted = 0;
END //

-- The furnace's shortest and longest heat time in minutes, over its heats with both times.
DROP PROCEDURE IF EXISTS GetAvgHeatTimeFurnaceWise //
CREATE PROCEDURE GetAvgHeatTimeFurnaceWise(IN FurnaceId INT, IN EntityId INT)
BEGIN
    SELECT IFNULL(MIN(TIMESTAMPDIFF(MINUTE, CAST(b.StartTime AS DATETIME), CAST(b.EndTime AS DATETIME))), 0) AS HeattimeMin,
           IFNULL(MAX(TIMESTAMPDIFF(MINUTE, CAST(b.StartTime AS DATETIME), CAST(b.EndTime AS DATETIME))), 0) AS HeattimeMax
    FROM ProductionBatch b
    WHERE b.FurnaceId = FurnaceId AND b.EntityId = EntityId AND b.IsDeleted = 0 AND IFNULL(b.StartTime, '') <> '' AND IFNULL(b.EndTime, '') <> '';
END //

-- The next entry number of the module: its code, the month (when numbered monthly) and the count so far, zero-padded.
DROP PROCEDURE IF EXISTS GetEntryNo //
CREATE PROCEDURE GetEntryNo(IN Module VARCHAR(100), IN ModuleCode VARCHAR(50), IN PaddingZeros VARCHAR(10), IN Date DATETIME, IN EntityId INT, IN Month INT)
BEGIN
    DECLARE vPrefix VARCHAR(100) DEFAULT CONCAT(IFNULL(ModuleCode, ''), IF(IFNULL(Month, 0) > 0, DATE_FORMAT(Date, '%y%m'), ''));
    SELECT CONCAT(vPrefix, LPAD((SELECT COUNT(*) FROM EntryNumberLog l WHERE l.EntityId = EntityId AND l.ModuleCode = ModuleCode AND l.EntryNo LIKE CONCAT(vPrefix, '%')) + 1,
                                GREATEST(CHAR_LENGTH(IFNULL(PaddingZeros, '')), 1), '0')) AS EntryNo;
END //

DELIMITER ;
