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

DELIMITER //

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
    SELECT DISTINCT m.MetalId, m.MetalName FROM MeltingBatch b JOIN MetalMaster m ON m.MetalId = b.MetalId WHERE b.EntityId = EntityId ORDER BY m.MetalName;
END //

DROP PROCEDURE IF EXISTS GetPlanningMetal //
CREATE PROCEDURE GetPlanningMetal(IN EntityId INT)
BEGIN
    SELECT m.MetalId, m.MetalName FROM MetalMaster m WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND m.IsAssembly = 0 ORDER BY m.MetalName;
END //

DELIMITER ;
