CREATE TABLE IF NOT EXISTS CastingPurchaseInward (
    InwardId BIGINT NOT NULL AUTO_INCREMENT,
    InwardNo VARCHAR(50),
    InwardDate DATE,
    SeriesId BIGINT,
    SupplierId CHAR(36),
    ChallanNo VARCHAR(50),
    InvoiceNo VARCHAR(50),
    IsReturnedToCustomer TINYINT(1) NOT NULL DEFAULT 0,
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (InwardId)
);
