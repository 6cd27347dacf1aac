DELIMITER //

-- Stores a foundry return item of the metal (1); -1 when the entity already holds an item of that name.
DROP PROCEDURE IF EXISTS InsertFoundryReturns //
CREATE PROCEDURE InsertFoundryReturns(IN ItemCode VARCHAR(100), IN ItemName VARCHAR(300), IN MetalId BIGINT, IN RRType INT,
    IN ColorCode VARCHAR(20), IN EntityId INT, IN UserId INT)
BEGIN
    DECLARE vId CHAR(36) DEFAULT UUID();
    IF EXISTS (SELECT 1 FROM PurchaseItemMaster i WHERE i.ItemName = ItemName AND i.EntityId = EntityId AND i.IsDeleted = 0) THEN
        SELECT -1 AS Result;
    ELSE
        INSERT INTO PurchaseItemMaster (PurchaseItemID, EntityId, ItemCode, ItemName, IsPurchaseItem, IsFoundryReturn, RRType, ColorCode, CreatedBy)
        VALUES (vId, EntityId, ItemCode, ItemName, 0, 1, RRType, ColorCode, UserId);
        IF IFNULL(MetalId, 0) > 0 THEN
            INSERT INTO MetalMaterialMapping (MetalId, ItemId) VALUES (MetalId, vId);
        END IF;
        SELECT 1 AS Result;
    END IF;
END //

-- Changes the item and its metal (1); 0 when there is no such item, -1 when another item has that name.
DROP PROCEDURE IF EXISTS UpdateFoundryReturns //
CREATE PROCEDURE UpdateFoundryReturns(IN PurchaseItemID CHAR(36), IN ItemCode VARCHAR(100), IN ItemName VARCHAR(300), IN MetalId BIGINT,
    IN RRType INT, IN ColorCode VARCHAR(20), IN EntityId INT, IN UserId INT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM PurchaseItemMaster i WHERE i.PurchaseItemID = PurchaseItemID AND i.IsFoundryReturn = 1 AND i.IsDeleted = 0) THEN
        SELECT 0 AS Result;
    ELSEIF EXISTS (SELECT 1 FROM PurchaseItemMaster i WHERE i.ItemName = ItemName AND i.EntityId = EntityId AND i.IsDeleted = 0
                   AND i.PurchaseItemID <> PurchaseItemID) THEN
        SELECT -1 AS Result;
    ELSE
        UPDATE PurchaseItemMaster i SET i.ItemCode = ItemCode, i.ItemName = ItemName, i.RRType = RRType, i.ColorCode = ColorCode
        WHERE i.PurchaseItemID = PurchaseItemID;
        DELETE mm FROM MetalMaterialMapping mm WHERE mm.ItemId = PurchaseItemID;
        IF IFNULL(MetalId, 0) > 0 THEN
            INSERT INTO MetalMaterialMapping (MetalId, ItemId) VALUES (MetalId, PurchaseItemID);
        END IF;
        SELECT 1 AS Result;
    END IF;
END //

-- The foundry return items of the metal.
DROP PROCEDURE IF EXISTS GetRRMetalPurchaseItem //
CREATE PROCEDURE GetRRMetalPurchaseItem(IN MetalId BIGINT, IN EntityId INT)
BEGIN
    SELECT i.PurchaseItemID, i.ItemCode, i.ItemName, i.RRType, i.ColorCode, mm.MetalId
    FROM PurchaseItemMaster i JOIN MetalMaterialMapping mm ON mm.ItemId = i.PurchaseItemID
    WHERE mm.MetalId = MetalId AND i.EntityId = EntityId AND i.IsFoundryReturn = 1 AND i.IsDeleted = 0
    ORDER BY i.ItemName;
END //

DELIMITER ;
