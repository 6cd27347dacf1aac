DELIMITER //

DROP PROCEDURE IF EXISTS GetChargeEntryDetails //
CREATE PROCEDURE GetChargeEntryDetails(IN InitialLoad INT, IN MetalId BIGINT, IN ChargeName VARCHAR(200), IN PlantId INT, IN CM INT)
BEGIN
    SELECT ROW_NUMBER() OVER (ORDER BY cd.ChargeDetailId) AS SerialNo, c.MetalId AS MetalID, cd.Ratio AS ratio, c.ChargeId AS ChargeID,
        c.ChargeName, i.ItemName, cd.PurchaseItemId AS purchaseItemId,
        IFNULL((SELECT SUM(s.BatchStock) FROM ItemBatchStock s WHERE s.PurchaseItemId = cd.PurchaseItemId AND s.PlantId = PlantId), 0) AS Stock,
        IFNULL((SELECT SUM(s.BatchStock) FROM ItemBatchStock s WHERE s.PurchaseItemId = cd.PurchaseItemId AND s.PlantId = PlantId), 0) AS StockTemp,
        cd.Type, u.UOM
    FROM ChargeMaster c JOIN ChargeDetail cd ON cd.ChargeId = c.ChargeId JOIN PurchaseItemMaster i ON i.PurchaseItemID = cd.PurchaseItemId
    LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    WHERE c.MetalId = MetalId AND c.IsDeleted = 0 AND (IF(InitialLoad = 1, c.IsDefault = 1, c.ChargeName = ChargeName));
END //

DROP PROCEDURE IF EXISTS GetPlanWiseChargeEntryDetails //
CREATE PROCEDURE GetPlanWiseChargeEntryDetails(IN InitialLoad INT, IN MetalId BIGINT, IN ChargeName VARCHAR(200), IN PlanMasterId INT,
    IN PlantId INT, IN CM INT, IN EntityId INT, IN BatchId BIGINT)
BEGIN
    SELECT ROW_NUMBER() OVER (ORDER BY cd.ChargeDetailId) AS SerialNo, c.MetalId AS MetalID, cd.Ratio AS ratio, c.ChargeId AS ChargeID,
        c.ChargeName, i.ItemName, cd.PurchaseItemId AS purchaseItemId,
        IFNULL((SELECT SUM(s.BatchStock) FROM ItemBatchStock s WHERE s.PurchaseItemId = cd.PurchaseItemId AND s.PlantId = PlantId), 0) AS Stock,
        IFNULL((SELECT SUM(s.BatchStock) FROM ItemBatchStock s WHERE s.PurchaseItemId = cd.PurchaseItemId AND s.PlantId = PlantId), 0) AS StockTemp,
        cd.Type, IFNULL(bc.ChargingQty, 0) AS Consumptionqty, IFNULL(bc.ChargingQty, 0) AS hidenqty, IFNULL(bc.ConsumptionId, 0) AS ConsumptionID, u.UOM
    FROM ChargeMaster c JOIN ChargeDetail cd ON cd.ChargeId = c.ChargeId JOIN PurchaseItemMaster i ON i.PurchaseItemID = cd.PurchaseItemId
    LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    LEFT JOIN BatchChargeConsumption bc ON bc.BatchId = BatchId AND bc.PurchaseItemId = cd.PurchaseItemId
    WHERE c.MetalId = MetalId AND c.EntityId = EntityId AND c.IsDeleted = 0 AND (IF(InitialLoad = 1, c.IsDefault = 1, c.ChargeName = ChargeName));
END //

DELIMITER ;
