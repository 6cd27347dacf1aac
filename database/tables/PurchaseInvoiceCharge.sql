CREATE TABLE IF NOT EXISTS PurchaseInvoiceCharge (
    PurchaseInvoiceId CHAR(36) NOT NULL,
    ChargeId INT NOT NULL,
    ChargeName VARCHAR(100) NOT NULL,
    ChargeAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    PRIMARY KEY (PurchaseInvoiceId, ChargeId)
);
