CREATE TABLE IF NOT EXISTS PurchaseItemType (
    PurchaseItemTypeId CHAR(36) NOT NULL,
    ItemType VARCHAR(100),
    EntityId INT NOT NULL DEFAULT 0,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    PRIMARY KEY (PurchaseItemTypeId)
);
