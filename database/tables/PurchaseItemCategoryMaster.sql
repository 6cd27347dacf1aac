CREATE TABLE IF NOT EXISTS PurchaseItemCategoryMaster (
    PurchaseItemCategoryId CHAR(36) NOT NULL,
    EntityId INT NOT NULL,
    PurchaseItemGroupId CHAR(36),
    CategoryCode VARCHAR(50),
    CategoryName VARCHAR(200) NOT NULL,
    CategoryShortCode VARCHAR(50),
    IsPurchaseItem TINYINT(1) NOT NULL DEFAULT 1,
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    CreatedBy BIGINT,
    PRIMARY KEY (PurchaseItemCategoryId)
);
