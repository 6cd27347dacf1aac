CREATE TABLE IF NOT EXISTS InventoryDetails (
    PurchaseItemID CHAR(36) NOT NULL,
    EntityId INT NOT NULL,
    StockQty DECIMAL(18,3) NOT NULL DEFAULT 0,
    PRIMARY KEY (PurchaseItemID, EntityId)
);
