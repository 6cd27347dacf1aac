CREATE TABLE IF NOT EXISTS QuotationCompareTrans (
    QuotationCompareTransId BIGINT NOT NULL AUTO_INCREMENT,
    QuotationCompareId CHAR(36) NOT NULL,
    SupplierId CHAR(36) NOT NULL,
    PurchaseItemId CHAR(36) NOT NULL,
    Rate DECIMAL(18,4) NOT NULL DEFAULT 0,
    IsSelected TINYINT(1) NOT NULL DEFAULT 0,
    PRIMARY KEY (QuotationCompareTransId)
);
