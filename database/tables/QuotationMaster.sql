CREATE TABLE IF NOT EXISTS QuotationMaster (
    QuotationId BIGINT NOT NULL AUTO_INCREMENT,
    QuotationNo VARCHAR(50),
    QuotationDate DATETIME,
    InquiryId BIGINT,
    CustomerId CHAR(36),
    EntityId INT NOT NULL,
    PlantId INT,
    SeriesId INT,
    Amount DECIMAL(18,2) NOT NULL DEFAULT 0,
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    DeletedBy INT,
    Remarks VARCHAR(1000),
    CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (QuotationId)
);
