CREATE TABLE IF NOT EXISTS PurchaseOrderItem (
    PurchaseOrderId CHAR(36) NOT NULL,
    ItemId CHAR(36) NOT NULL,
    Quantity DECIMAL(18,3) NOT NULL DEFAULT 0,
    Rate DECIMAL(18,2) NOT NULL DEFAULT 0,
    ReceivedQty DECIMAL(18,3) NOT NULL DEFAULT 0,
    PRIMARY KEY (PurchaseOrderId, ItemId)
);
