CREATE TABLE IF NOT EXISTS MachineToolConsumption (
    MachineToolConsumptionId BIGINT NOT NULL AUTO_INCREMENT,
    ConsumptionDate DATE,
    MachineId CHAR(36),
    CastingId CHAR(36),
    PurchaseItemId CHAR(36),
    Qty DECIMAL(18,3) NOT NULL DEFAULT 0,
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (MachineToolConsumptionId)
);
