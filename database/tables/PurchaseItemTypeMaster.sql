CREATE TABLE IF NOT EXISTS PurchaseItemTypeMaster (
    PurchaseItemTypeId CHAR(36) NOT NULL,
    EntityId INT NOT NULL,
    TypeCode VARCHAR(50),
    TypeName VARCHAR(200) NOT NULL,
    TypeShortCode VARCHAR(50),
    IsPurchaseItem TINYINT(1) NOT NULL DEFAULT 1,
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    CreatedBy BIGINT,
    PRIMARY KEY (PurchaseItemTypeId)
);
