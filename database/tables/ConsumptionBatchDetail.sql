CREATE TABLE IF NOT EXISTS ConsumptionBatchDetail (
    ConsumptionBatchId CHAR(36) NOT NULL,
    ReferenceId CHAR(36) NOT NULL,
    RawBatchId INT NOT NULL,
    PurchaseItemId CHAR(36) NOT NULL,
    EntityId INT,
    PlantId INT,
    ConsumptionQty DOUBLE NOT NULL DEFAULT 0,
    PRIMARY KEY (ConsumptionBatchId)
);
