-- BOMRegisterDataProvider: lookups of the BOM / BOQ register.
DELIMITER //

DROP PROCEDURE IF EXISTS GetBOMName //
CREATE PROCEDURE GetBOMName(IN EntityId INT, IN PageType VARCHAR(20))
BEGIN
    SELECT DISTINCT b.BomName FROM BOQMaster b WHERE b.IsDeleted = 0 AND b.EntityId = EntityId AND IFNULL(b.BomName, '') <> ''
      AND b.PageType = IFNULL(PageType, 'BOM') ORDER BY b.BomName;
END //

DROP PROCEDURE IF EXISTS GetPurchaseItemForBOQ //
CREATE PROCEDURE GetPurchaseItemForBOQ(IN EntityId INT, IN PageType VARCHAR(20))
BEGIN
    SELECT DISTINCT p.PurchaseItemID AS PurchaseItemId, p.ItemCode, p.ItemName FROM BOQMaster b JOIN BOQTrans t ON t.BOQId = b.BOQId
    JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId
    WHERE b.IsDeleted = 0 AND b.EntityId = EntityId AND b.PageType = IFNULL(PageType, 'BOQ') ORDER BY p.ItemName;
END //

DROP PROCEDURE IF EXISTS GetItemGrid //
CREATE PROCEDURE GetItemGrid(IN BOQId CHAR(36))
BEGIN
    SELECT t.BOQTransId, t.PurchaseItemId, p.ItemCode, p.ItemName, t.Qty, t.UOMId, u.UOM
    FROM BOQTrans t JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = t.UOMId
    WHERE t.BOQId = BOQId ORDER BY t.BOQTransId;
END //

DELIMITER ;
