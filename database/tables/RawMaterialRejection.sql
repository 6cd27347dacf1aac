CREATE TABLE IF NOT EXISTS RawMaterialRejection (
    RejectionId BIGINT NOT NULL AUTO_INCREMENT,
    RejectionCode VARCHAR(50),
    RejectionDate DATE,
    GRNItemId BIGINT,
    PurchaseItemId CHAR(36),
    SupplierId CHAR(36),
    Qty DECIMAL(18,3) NOT NULL DEFAULT 0,
    Reason VARCHAR(500),
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (RejectionId)
);
