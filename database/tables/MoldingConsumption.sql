CREATE TABLE IF NOT EXISTS MoldingConsumption (
    ConsumptionId BIGINT NOT NULL AUTO_INCREMENT,
    MoldingEntryId CHAR(36) NOT NULL,
    PurchaseItemId CHAR(36) NOT NULL,
    ConsumedQty DECIMAL(18,3) NOT NULL DEFAULT 0,
    IsBOQ TINYINT(1) NOT NULL DEFAULT 0,
    PRIMARY KEY (ConsumptionId)
);
