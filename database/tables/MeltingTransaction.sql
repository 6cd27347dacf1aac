CREATE TABLE IF NOT EXISTS MeltingTransaction (
    MeltingTransactionId BIGINT NOT NULL AUTO_INCREMENT,
    BatchId BIGINT NOT NULL,
    ItemName VARCHAR(200) NOT NULL,
    ConsumptionQty DOUBLE NOT NULL DEFAULT 0,
    PRIMARY KEY (MeltingTransactionId)
);
