CREATE TABLE IF NOT EXISTS InvoiceBillPass (
    BillPassId CHAR(36) NOT NULL,
    EntityId INT NOT NULL,
    PurchaseInvoiceId CHAR(36) NOT NULL,
    GRNId BIGINT,
    PassDate DATE NOT NULL,
    PassAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    Remarks VARCHAR(500),
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    DeletedBy BIGINT,
    CreatedBy BIGINT,
    PRIMARY KEY (BillPassId)
);
