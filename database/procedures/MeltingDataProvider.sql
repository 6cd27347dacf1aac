DELIMITER //

DROP PROCEDURE IF EXISTS GetFinancialYearMonth //
CREATE PROCEDURE GetFinancialYearMonth(IN EntityId INT)
BEGIN
    SELECT cs.ConfigValue FROM ConfigurationSetting cs WHERE cs.ConfigName = 'FinancialYearStartMonth' AND cs.EntityId IN (0, EntityId) ORDER BY cs.EntityId DESC LIMIT 1;
END //

-- M8: the melting entry (a heat with BatchType 3 in ProductionBatch) and its lookups.

DROP PROCEDURE IF EXISTS MeltingHeatProperties_Insert //
CREATE PROCEDURE MeltingHeatProperties_Insert(IN HeatNo VARCHAR(100), IN LogSheetNo VARCHAR(50), IN StartTime DATETIME, IN EndTime DATETIME,
    IN SuperHeatTime DATETIME, IN StartMeterReading DECIMAL(18,3), IN EndMeterReading DECIMAL(18,3), IN MeltingTemp FLOAT,
    IN FirstBoxPouringTemp FLOAT, IN LasttBoxPouringTemp FLOAT)
BEGIN
    INSERT INTO MeltingHeatProperties (HeatNo, LogSheetNo, StartTime, EndTime, SuperHeatTime, StartMeterReading, EndMeterReading, MeltingTemp, FirstBoxPouringTemp, LasttBoxPouringTemp)
    VALUES (HeatNo, LogSheetNo, StartTime, EndTime, SuperHeatTime, StartMeterReading, EndMeterReading, MeltingTemp, FirstBoxPouringTemp, LasttBoxPouringTemp);
END //

-- Transactions: <DataTable><Table><ItemName/><ConsumptionQTY/></Table>...</DataTable>, item names XML-escaped.
DROP PROCEDURE IF EXISTS MeltingMasterTransactions_Insert //
CREATE PROCEDURE MeltingMasterTransactions_Insert(IN Furnace VARCHAR(200), IN MeltingDate DATETIME, IN Shift VARCHAR(50), IN HeatNo VARCHAR(100),
    IN Metal VARCHAR(200), IN Melter VARCHAR(200), IN MetalCharge VARCHAR(200), IN Transactions LONGTEXT)
BEGIN
    DECLARE v_BatchId BIGINT;
    DECLARE v_Count INT DEFAULT ExtractValue(Transactions, 'count(/DataTable/Table)');
    DECLARE v_Index INT DEFAULT 1;
    INSERT INTO ProductionBatch (BatchNo, HeatNo, BatchType, ProductionDate, Furnace, FurnaceId, Shift, Melter, MetalName, ChargeName, MetalId, EntityId)
    SELECT HeatNo, HeatNo, 3, MeltingDate, Furnace, (SELECT f.FurnaceId FROM FurnaceMaster f WHERE f.FurnaceName = Furnace AND f.IsDeleted = 0 LIMIT 1), Shift, Melter, Metal, MetalCharge,
        (SELECT m.MetalId FROM MetalMaster m WHERE m.MetalName = Metal AND m.IsDeleted = 0 LIMIT 1),
        (SELECT m.EntityId FROM MetalMaster m WHERE m.MetalName = Metal AND m.IsDeleted = 0 LIMIT 1);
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

-- Reports, charts and dashboards (M10)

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

DELIMITER ;
