DELIMITER //

DROP PROCEDURE IF EXISTS GetChargeEntryDetails //
CREATE PROCEDURE GetChargeEntryDetails(IN InitialLoad INT, IN MetalId BIGINT, IN ChargeName VARCHAR(200), IN PlantId INT, IN CM INT)
BEGIN
    SELECT ROW_NUMBER() OVER (ORDER BY ci.IsRR, i.ItemName) AS SerialNo, c.MetalId AS MetalID, ci.Ratio AS ratio, c.ChargeId AS ChargeID,
        c.ChargeName, i.ItemName, ci.ItemId AS purchaseItemId, COALESCE(s.Quantity, 0) AS Stock, COALESCE(s.Quantity, 0) AS StockTemp,
        IF(ci.IsRR, 'RR', 'RM') AS Type, i.UOM
    FROM ChargeMaster c JOIN ChargeMasterItem ci ON ci.ChargeId = c.ChargeId JOIN ItemMaster i ON i.ItemId = ci.ItemId
    LEFT JOIN ItemStock s ON s.ItemId = ci.ItemId AND s.PlantId = PlantId
    WHERE c.MetalId = MetalId AND c.IsDeleted = 0 AND (IF(InitialLoad = 1, c.IsDefault = 1, c.ChargeName = ChargeName));
END //

DROP PROCEDURE IF EXISTS GetPlanWiseChargeEntryDetails //
CREATE PROCEDURE GetPlanWiseChargeEntryDetails(IN InitialLoad INT, IN MetalId BIGINT, IN ChargeName VARCHAR(200), IN PlanMasterId INT,
    IN PlantId INT, IN CM INT, IN EntityId INT, IN BatchId BIGINT)
BEGIN
    SELECT ROW_NUMBER() OVER (ORDER BY ci.IsRR, i.ItemName) AS SerialNo, c.MetalId AS MetalID, ci.Ratio AS ratio, c.ChargeId AS ChargeID,
        c.ChargeName, i.ItemName, ci.ItemId AS purchaseItemId, COALESCE(s.Quantity, 0) AS Stock, COALESCE(s.Quantity, 0) AS StockTemp,
        IF(ci.IsRR, 'RR', 'RM') AS Type, COALESCE(cc.Quantity, 0) AS Consumptionqty, COALESCE(cc.Quantity, 0) AS hidenqty,
        COALESCE(cc.ConsumptionId, 0) AS ConsumptionID, i.UOM
    FROM ChargeMaster c JOIN ChargeMasterItem ci ON ci.ChargeId = c.ChargeId JOIN ItemMaster i ON i.ItemId = ci.ItemId
    LEFT JOIN ItemStock s ON s.ItemId = ci.ItemId AND s.PlantId = PlantId
    LEFT JOIN ChargeConsumption cc ON cc.BatchId = BatchId AND cc.ItemId = ci.ItemId
    WHERE c.MetalId = MetalId AND c.EntityId = EntityId AND c.IsDeleted = 0 AND (IF(InitialLoad = 1, c.IsDefault = 1, c.ChargeName = ChargeName));
END //

DELIMITER ;
