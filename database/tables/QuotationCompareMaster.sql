CREATE TABLE IF NOT EXISTS QuotationCompareMaster (
    QuotationCompareId CHAR(36) NOT NULL,
    EntityId INT NOT NULL,
    RFQMasterId BIGINT NOT NULL,
    CompareDate DATE NOT NULL,
    Remarks VARCHAR(500),
    Image LONGBLOB,
    ImageName VARCHAR(200),
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    DeletedBy BIGINT,
    PRIMARY KEY (QuotationCompareId)
);
