CREATE TABLE IF NOT EXISTS MaterialConsumption (
    ConsumptionId BIGINT NOT NULL AUTO_INCREMENT,
    ConsumptionDate DATE,
    DepartmentId BIGINT,
    PurchaseItemId CHAR(36),
    BatchNo VARCHAR(50),
    Qty DECIMAL(18,3) NOT NULL DEFAULT 0,
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (ConsumptionId)
);
