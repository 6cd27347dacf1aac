CREATE TABLE IF NOT EXISTS InspectionIntimation (
    IntimationId BIGINT NOT NULL AUTO_INCREMENT,
    SlipNo VARCHAR(50) NOT NULL,
    IntimationDate DATETIME NOT NULL,
    GRNNo VARCHAR(50),
    SupplierId CHAR(36),
    PurchaseItemId CHAR(36),
    Qty DOUBLE NOT NULL DEFAULT 0,
    Status VARCHAR(30),
    Remarks VARCHAR(500),
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (IntimationId)
);
