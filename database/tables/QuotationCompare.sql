CREATE TABLE IF NOT EXISTS QuotationCompare (
    QuotationCompareId BIGINT NOT NULL AUTO_INCREMENT,
    QuotationId BIGINT NOT NULL,
    PRIMARY KEY (QuotationCompareId)
);
