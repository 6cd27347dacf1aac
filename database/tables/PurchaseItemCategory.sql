CREATE TABLE IF NOT EXISTS PurchaseItemCategory (
    PurchaseItemCategoryId CHAR(36) NOT NULL,
    PurchaseItemGroupId CHAR(36),
    CategoryName VARCHAR(100) NOT NULL,
    EntityId INT NOT NULL DEFAULT 0,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    PRIMARY KEY (PurchaseItemCategoryId)
);
