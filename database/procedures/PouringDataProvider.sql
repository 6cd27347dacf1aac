DELIMITER //

DROP PROCEDURE IF EXISTS GetDataForConsumptionEditqty //
CREATE PROCEDURE GetDataForConsumptionEditqty(IN BatchId BIGINT)
BEGIN
    SELECT b.BatchId, b.ChargeName FROM ProductionBatch b WHERE b.BatchId = BatchId;
END //

-- The items of the charge (Type R: runner and riser return) with their ratio and their stock in the plant.
DROP PROCEDURE IF EXISTS GetChargingEntry //
CREATE PROCEDURE GetChargingEntry(IN ChargeName VARCHAR(200), IN PlantId BIGINT, IN EntityId INT)
BEGIN
    SELECT d.PurchaseItemId, i.ItemName, d.Type, d.Ratio AS ratio, d.RRType,
        IFNULL((SELECT SUM(s.BatchStock) FROM ItemBatchStock s WHERE s.PurchaseItemId = d.PurchaseItemId AND s.PlantId = PlantId), 0) AS Stock
    FROM ChargeMaster m
    JOIN ChargeDetail d ON d.ChargeId = m.ChargeId
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemID = d.PurchaseItemId
    WHERE m.ChargeName = ChargeName AND m.EntityId = EntityId
    ORDER BY d.ChargeDetailId;
END //

-- The runner and riser returns booked against the batch, with the ratio of its charge.
DROP PROCEDURE IF EXISTS GetDataForRREditQtyMeltingPouring //
CREATE PROCEDURE GetDataForRREditQtyMeltingPouring(IN BatchId BIGINT)
BEGIN
    SELECT c.PurchaseItemId, i.ItemName, c.Type, c.ReturnQty AS RRQty, c.ReturnQty AS hidenqtyRR,
        IFNULL(d.Ratio, 0) AS ratio, IFNULL(d.RRType, 1) AS RRType,
        IFNULL((SELECT SUM(s.BatchStock) FROM ItemBatchStock s WHERE s.PurchaseItemId = c.PurchaseItemId AND s.PlantId = b.PlantId), 0) AS Stock
    FROM BatchChargeConsumption c
    JOIN ProductionBatch b ON b.BatchId = c.BatchId
    LEFT JOIN ChargeMaster m ON m.ChargeName = b.ChargeName AND m.EntityId = b.EntityId
    LEFT JOIN ChargeDetail d ON d.ChargeId = m.ChargeId AND d.PurchaseItemId = c.PurchaseItemId
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemID = c.PurchaseItemId
    WHERE c.BatchId = BatchId AND c.Type = 'R'
    ORDER BY c.ConsumptionId;
END //

-- No row when nothing is charged to the batch yet.
DROP PROCEDURE IF EXISTS GetDataForConsumptionEdit //
CREATE PROCEDURE GetDataForConsumptionEdit(IN BatchId BIGINT)
BEGIN
    SELECT SUM(c.ChargingQty) AS totalChargingQnty, SUM(c.LossKg) AS totallossKG,
        IF(SUM(c.ChargingQty) > 0, 100 * SUM(c.LossKg) / SUM(c.ChargingQty), 0) AS totallossPER
    FROM BatchChargeConsumption c
    WHERE c.BatchId = BatchId
    HAVING COUNT(*) > 0;
END //

DROP PROCEDURE IF EXISTS FetchDataForRREditQty //
CREATE PROCEDURE FetchDataForRREditQty(IN BatchId BIGINT)
BEGIN
    SELECT c.PurchaseItemId, c.ReturnQty AS returnqty
    FROM BatchChargeConsumption c
    WHERE c.BatchId = BatchId AND c.Type = 'R'
    ORDER BY c.ConsumptionId;
END //

-- CastingIdString: quoted casting ids separated by commas; MetalIdString: metal ids separated by commas.
DROP PROCEDURE IF EXISTS GetCastingMetalRecord //
CREATE PROCEDURE GetCastingMetalRecord(IN CastingIdString VARCHAR(4000), IN MetalIdString VARCHAR(1000))
BEGIN
    SELECT cm.CastingId, cm.MetalId, cm.Yield
    FROM CastingMetalMapping cm
    WHERE FIND_IN_SET(cm.CastingId, REPLACE(REPLACE(CastingIdString, '''', ''), ' ', '')) > 0
      AND FIND_IN_SET(cm.MetalId, REPLACE(MetalIdString, ' ', '')) > 0;
END //

-- The batches a consumption took the item from: what it took (ActualQty, ConsumptionQty) and the stock each batch still holds.
DROP PROCEDURE IF EXISTS FetchConsumptionBatchDetail //
CREATE PROCEDURE FetchConsumptionBatchDetail(IN PlantId BIGINT, IN PurchaseItemId CHAR(36), IN ReferenceId CHAR(36), IN EntityId INT)
BEGIN
    SELECT c.ConsumptionBatchId, c.RawBatchId, s.RawBatchNo, c.PurchaseItemId, s.BatchStock,
        c.ConsumptionQty AS ActualQty, c.ConsumptionQty, 0.0e0 AS TransactionQty
    FROM ConsumptionBatchDetail c
    JOIN ItemBatchStock s ON s.RawBatchId = c.RawBatchId
    WHERE c.ReferenceId = ReferenceId AND c.PurchaseItemId = PurchaseItemId
      AND c.PlantId = PlantId AND c.EntityId = EntityId
    ORDER BY c.RawBatchId;
END //

-- The pattern's make-up: 1 loose, 2 mounted, 3 assembled (loose where not recorded); 0 for an unknown pattern.
DROP PROCEDURE IF EXISTS CheckPatternIsLooseOrNot //
CREATE PROCEDURE CheckPatternIsLooseOrNot(IN PatternId CHAR(36))
BEGIN
    SELECT IFNULL((SELECT IFNULL(pd.PatternType, 1) FROM PatternMaster pm LEFT JOIN PatternMoldingDetail pd ON pd.PatternId = pm.PatternId
                   WHERE pm.PatternId = PatternId), 0) AS PatternType;
END //

DELIMITER ;
