CREATE TABLE IF NOT EXISTS PurchaseItemMaster (
    PurchaseItemID CHAR(36) NOT NULL,
    EntityId INT,
    ItemCode VARCHAR(100),
    ItemName VARCHAR(300) NOT NULL,
    IsPurchaseItem TINYINT(1) NOT NULL DEFAULT 1,
    PRIMARY KEY (PurchaseItemID)
);
