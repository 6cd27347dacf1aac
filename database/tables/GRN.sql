CREATE TABLE IF NOT EXISTS GRN (
    GRNId BIGINT NOT NULL AUTO_INCREMENT,
    GRNNo VARCHAR(50),
    GRNDate DATE,
    SupplierId CHAR(36),
    EntityId INT NOT NULL,
    PlantId INT,
    SeriesId INT,
    PurchaseOrderId CHAR(36),
    ChallanNo VARCHAR(50),
    ChallanDate DATE,
    InvoiceNo VARCHAR(50),
    InvoiceDate DATE,
    VehicleNo VARCHAR(50),
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    PRIMARY KEY (GRNId)
);
