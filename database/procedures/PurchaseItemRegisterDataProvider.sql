-- PurchaseItemRegisterDataProvider: the purchase item register page.
DELIMITER //

DROP PROCEDURE IF EXISTS GetPurchaseItemMasterDetails //
CREATE PROCEDURE GetPurchaseItemMasterDetails(IN PageNumber INT, IN PageSize INT, IN EntityId INT, IN PurchaseItemId CHAR(36), IN PurchaseItemGroupId CHAR(36),
    IN PurchaseItemCategoryId CHAR(36), IN PurchaseItemTypeId CHAR(36), IN IsActive INT)
BEGIN
    DECLARE lim INT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE off INT DEFAULT IF(PageNumber > 1, (PageNumber - 1) * IF(PageSize > 0, PageSize, 0), 0);
    SELECT p.PurchaseItemID, p.ItemCode, p.ItemName, p.ShortCode, g.GroupName, c.CategoryName, ty.TypeName, u.UOM, p.Rate, p.MinStockLevel, p.MaxStockLevel,
           p.MinOrderQty, s.StoreName, p.StoreLocation, p.IsActive
    FROM PurchaseItemMaster p LEFT JOIN PurchaseItemGroupMaster g ON g.PurchaseItemGroupId = p.PurchaseItemGroupId
    LEFT JOIN PurchaseItemCategoryMaster c ON c.PurchaseItemCategoryId = p.PurchaseItemCategoryId LEFT JOIN PurchaseItemTypeMaster ty ON ty.PurchaseItemTypeId = p.PurchaseItemTypeId
    LEFT JOIN UOMMaster u ON u.UOMId = p.UOMId LEFT JOIN StoreMaster s ON s.StoreId = p.StoreId
    WHERE p.IsDeleted = 0 AND p.EntityId = EntityId
      AND (PurchaseItemId = '00000000-0000-0000-0000-000000000000' OR p.PurchaseItemID = PurchaseItemId)
      AND (PurchaseItemGroupId = '00000000-0000-0000-0000-000000000000' OR p.PurchaseItemGroupId = PurchaseItemGroupId)
      AND (PurchaseItemCategoryId = '00000000-0000-0000-0000-000000000000' OR p.PurchaseItemCategoryId = PurchaseItemCategoryId)
      AND (PurchaseItemTypeId = '00000000-0000-0000-0000-000000000000' OR p.PurchaseItemTypeId = PurchaseItemTypeId)
      AND (IsActive < 0 OR p.IsActive = IsActive)
    ORDER BY p.ItemName LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetTotalPurchaseItemMasterDetails //
CREATE PROCEDURE GetTotalPurchaseItemMasterDetails(IN EntityId INT, IN PurchaseItemId CHAR(36), IN PurchaseItemGroupId CHAR(36), IN PurchaseItemCategoryId CHAR(36),
    IN PurchaseItemTypeId CHAR(36), IN IsActive INT)
BEGIN
    SELECT COUNT(*) FROM PurchaseItemMaster p
    WHERE p.IsDeleted = 0 AND p.EntityId = EntityId
      AND (PurchaseItemId = '00000000-0000-0000-0000-000000000000' OR p.PurchaseItemID = PurchaseItemId)
      AND (PurchaseItemGroupId = '00000000-0000-0000-0000-000000000000' OR p.PurchaseItemGroupId = PurchaseItemGroupId)
      AND (PurchaseItemCategoryId = '00000000-0000-0000-0000-000000000000' OR p.PurchaseItemCategoryId = PurchaseItemCategoryId)
      AND (PurchaseItemTypeId = '00000000-0000-0000-0000-000000000000' OR p.PurchaseItemTypeId = PurchaseItemTypeId)
      AND (IsActive < 0 OR p.IsActive = IsActive);
END //

DROP PROCEDURE IF EXISTS GetPurchaseItemDetailsExcel //
CREATE PROCEDURE GetPurchaseItemDetailsExcel(IN EntityId INT, IN PurchaseItemId CHAR(36), IN PurchaseItemGroupId CHAR(36), IN PurchaseItemCategoryId CHAR(36),
    IN PurchaseItemTypeId CHAR(36), IN IsActive INT)
BEGIN
    CALL GetPurchaseItemMasterDetails(0, 0, EntityId, PurchaseItemId, PurchaseItemGroupId, PurchaseItemCategoryId, PurchaseItemTypeId, IsActive);
END //

DROP PROCEDURE IF EXISTS GetDetailsFromPurchaseItemMaster //
CREATE PROCEDURE GetDetailsFromPurchaseItemMaster(IN PurchaseItemId CHAR(36))
BEGIN
    SELECT p.*, u.UOM, su.UOM AS SecondaryUOM FROM PurchaseItemMaster p LEFT JOIN UOMMaster u ON u.UOMId = p.UOMId LEFT JOIN UOMMaster su ON su.UOMId = p.SecondoryUOMId
    WHERE p.PurchaseItemID = PurchaseItemId;
END //

DROP PROCEDURE IF EXISTS GetCustomersFromCustomerPurchaseitemMappping //
CREATE PROCEDURE GetCustomersFromCustomerPurchaseitemMappping(IN PurchaseItemId CHAR(36))
BEGIN
    SELECT s.CustomerId, c.CustomerName, s.ProductName FROM PurchaseItemSupplier s LEFT JOIN CustomerMaster c ON c.CustomerId = s.CustomerId
    WHERE s.PurchaseItemID = PurchaseItemId ORDER BY c.CustomerName;
END //

DROP PROCEDURE IF EXISTS Fetch_Item_Stock //
CREATE PROCEDURE Fetch_Item_Stock(IN PurchaseItemId CHAR(36), IN EntityId INT)
BEGIN
    -- Received quantity from the inwards of the entity.
    SELECT p.PurchaseItemID, p.ItemCode, p.ItemName, IFNULL(SUM(gi.Qty), 0) AS StockQty
    FROM PurchaseItemMaster p LEFT JOIN GRNItem gi ON gi.PurchaseItemId = p.PurchaseItemID LEFT JOIN GRN g ON g.GRNId = gi.GRNId AND g.IsDeleted = 0 AND g.EntityId = EntityId
    WHERE p.PurchaseItemID = PurchaseItemId AND (gi.GRNItemId IS NULL OR g.GRNId IS NOT NULL)
    GROUP BY p.PurchaseItemID, p.ItemCode, p.ItemName;
END //

DROP PROCEDURE IF EXISTS Delete_From_PurchaseItemMaster //
CREATE PROCEDURE Delete_From_PurchaseItemMaster(IN PurchaseItemId CHAR(36), IN UserId BIGINT)
BEGIN
    UPDATE PurchaseItemMaster p SET p.IsDeleted = 1 WHERE p.PurchaseItemID = PurchaseItemId AND p.IsDeleted = 0;
END //

DELIMITER ;
