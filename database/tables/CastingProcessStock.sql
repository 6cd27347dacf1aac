CREATE TABLE IF NOT EXISTS CastingProcessStock (
    CastingId CHAR(36) NOT NULL,
    ProcessId CHAR(36) NOT NULL,
    MetalId BIGINT NOT NULL,
    PlantId INT NOT NULL,
    EntityId INT NOT NULL,
    Stock DECIMAL(18,3) NOT NULL DEFAULT 0,
    StockWeight DECIMAL(18,3) NOT NULL DEFAULT 0,
    PRIMARY KEY (CastingId, ProcessId, MetalId, PlantId)
);
