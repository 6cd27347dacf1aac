CREATE TABLE IF NOT EXISTS CastingStockBatch (
    CastingId CHAR(36) NOT NULL,
    BatchId BIGINT NOT NULL,
    ProcessId CHAR(36) NOT NULL,
    PlantId INT NOT NULL,
    IsRejection TINYINT(1) NOT NULL DEFAULT 0,
    MetalId BIGINT NOT NULL,
    EntityId INT NOT NULL,
    Stock DECIMAL(18,3) NOT NULL DEFAULT 0,
    CastingWeight DECIMAL(18,3) NOT NULL DEFAULT 0,
    PRIMARY KEY (CastingId, BatchId, ProcessId, PlantId, IsRejection)
);
