CREATE TABLE IF NOT EXISTS PurchaseItemType (
    PurchaseItemTypeId CHAR(36) NOT NULL,
    ItemType VARCHAR(100),
    EntityId INT NOT NULL,
    PRIMARY KEY (PurchaseItemTypeId)
);
