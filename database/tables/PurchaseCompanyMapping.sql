CREATE TABLE IF NOT EXISTS PurchaseCompanyMapping (
    PurchaseItemID CHAR(36) NOT NULL,
    EntityId INT NOT NULL,
    PRIMARY KEY (PurchaseItemID, EntityId)
);
