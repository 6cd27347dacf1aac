CREATE TABLE IF NOT EXISTS PatternBOQ (
    PatternId CHAR(36) NOT NULL,
    PurchaseItemId CHAR(36) NOT NULL,
    Qty DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRIMARY KEY (PatternId, PurchaseItemId)
);
