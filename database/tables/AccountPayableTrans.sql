CREATE TABLE IF NOT EXISTS AccountPayableTrans (
    AccountPaybleId CHAR(36) NOT NULL,
    PurchaseInvoiceId CHAR(36) NOT NULL,
    PaidAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    PRIMARY KEY (AccountPaybleId, PurchaseInvoiceId)
);
