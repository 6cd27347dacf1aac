CREATE TABLE IF NOT EXISTS PurchaseItemGroup (
    PurchaseItemGroupId CHAR(36) NOT NULL,
    GroupName VARCHAR(100),
    EntityId INT NOT NULL,
    PRIMARY KEY (PurchaseItemGroupId)
);
