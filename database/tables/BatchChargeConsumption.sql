CREATE TABLE IF NOT EXISTS BatchChargeConsumption (
    ConsumptionId BIGINT NOT NULL AUTO_INCREMENT,
    BatchId BIGINT NOT NULL,
    EntityId INT,
    PurchaseItemId CHAR(36) NOT NULL,
    Type CHAR(1) NOT NULL,
    ChargingQty DOUBLE NOT NULL DEFAULT 0,
    ReturnQty DOUBLE NOT NULL DEFAULT 0,
    LossKg DOUBLE NOT NULL DEFAULT 0,
    PRIMARY KEY (ConsumptionId)
);
