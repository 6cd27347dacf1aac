DELIMITER //

-- The foundry return items the scrap can be charged as.
DROP PROCEDURE IF EXISTS GetChargingRRItem //
CREATE PROCEDURE GetChargingRRItem(IN EntityId INT)
BEGIN
    SELECT i.PurchaseItemID, i.ItemCode, i.ItemName, i.ColorCode
    FROM PurchaseItemMaster i
    WHERE i.IsFoundryReturn = 1 AND i.IsDeleted = 0 AND i.EntityId = EntityId
    ORDER BY i.ItemName;
END //

DELIMITER ;
