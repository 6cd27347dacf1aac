CREATE TABLE IF NOT EXISTS FGInventoryHistory (
    FGInventoryHistoryId BIGINT NOT NULL AUTO_INCREMENT,
    CastingId CHAR(36) NOT NULL,
    ProcessId CHAR(36) NOT NULL,
    MetalId BIGINT NOT NULL,
    Qty DECIMAL(18,3) NOT NULL,
    BatchId BIGINT NOT NULL,
    TransDate DATETIME NOT NULL,
    TransType VARCHAR(50) NOT NULL,
    PlantId INT,
    EntityId INT NOT NULL,
    CreatedBy INT,
    CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (FGInventoryHistoryId)
);
