CREATE TABLE IF NOT EXISTS QuotationTrans (
    QuotationItemTransId BIGINT NOT NULL AUTO_INCREMENT,
    QuotationId BIGINT NOT NULL,
    InquiryTransId BIGINT,
    ItemName VARCHAR(200),
    CastingId CHAR(36),
    MetalId INT,
    Qty DECIMAL(18,3) NOT NULL DEFAULT 0,
    Weight DECIMAL(18,3) NOT NULL DEFAULT 0,
    Rate DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRIMARY KEY (QuotationItemTransId)
);
