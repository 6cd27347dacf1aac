CREATE TABLE IF NOT EXISTS PurchaseInvoiceTrans (
    PurchaseInvoiceTransId BIGINT NOT NULL AUTO_INCREMENT,
    PurchaseInvoiceId CHAR(36) NOT NULL,
    GRNItemId BIGINT,
    PurchaseItemId CHAR(36),
    CastingId CHAR(36),
    Qty DECIMAL(18,3) NOT NULL DEFAULT 0,
    Rate DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRIMARY KEY (PurchaseInvoiceTransId)
);
