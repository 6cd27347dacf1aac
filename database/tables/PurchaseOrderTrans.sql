CREATE TABLE IF NOT EXISTS PurchaseOrderTrans (
    PurchaseOrderTransId CHAR(36) NOT NULL,
    PurchaseOrderId CHAR(36) NOT NULL,
    PurchaseItemId CHAR(36) NOT NULL,
    IndentTransID BIGINT,
    UOMId CHAR(36),
    Qty DECIMAL(18,3) NOT NULL DEFAULT 0,
    Rate DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRIMARY KEY (PurchaseOrderTransId)
);
