CREATE TABLE IF NOT EXISTS CoreMaterialConsumption (
    ConsumptionId BIGINT NOT NULL AUTO_INCREMENT,
    CoreProductionMasterId CHAR(36) NOT NULL,
    CoreProductionId CHAR(36),
    PurchaseItemId CHAR(36) NOT NULL,
    RawBatchId BIGINT,
    Qty DECIMAL(18,3) NOT NULL DEFAULT 0,
    IsReturn TINYINT(1) NOT NULL DEFAULT 0,
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (ConsumptionId)
);
