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

DELIMITER ;
