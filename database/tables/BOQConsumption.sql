CREATE TABLE IF NOT EXISTS BOQConsumption (
    BOQConsumptionId BIGINT NOT NULL AUTO_INCREMENT,
    ConsumptionDate DATE,
    ProcessId CHAR(36),
    PurchaseItemId CHAR(36),
    BatchNo VARCHAR(50),
    BOQQty DECIMAL(18,3) NOT NULL DEFAULT 0,
    ActualQty DECIMAL(18,3) NOT NULL DEFAULT 0,
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (BOQConsumptionId)
);
