CREATE TABLE IF NOT EXISTS SupplierQuotationTrans (
    QuotationTransId BIGINT NOT NULL AUTO_INCREMENT,
    QuotationId CHAR(36) NOT NULL,
    PurchaseItemId CHAR(36) NOT NULL,
    Qty DECIMAL(18,3) NOT NULL DEFAULT 0,
    Rate DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRIMARY KEY (QuotationTransId)
);
