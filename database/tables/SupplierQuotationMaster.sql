CREATE TABLE IF NOT EXISTS SupplierQuotationMaster (
    QuotationId CHAR(36) NOT NULL,
    EntityId INT NOT NULL,
    RFQMasterId BIGINT,
    SupplierId CHAR(36) NOT NULL,
    QuoteNo VARCHAR(50) NOT NULL,
    QuoteDate DATE NOT NULL,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    PRIMARY KEY (QuotationId)
);
