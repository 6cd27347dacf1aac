CREATE TABLE IF NOT EXISTS ItemBatchStock (
    RawBatchId INT NOT NULL AUTO_INCREMENT,
    RawBatchNo VARCHAR(100),
    PurchaseItemId CHAR(36) NOT NULL,
    EntityId INT,
    PlantId INT NOT NULL,
    BatchStock DOUBLE NOT NULL DEFAULT 0,
    UOM VARCHAR(20),
    PRIMARY KEY (RawBatchId)
);
