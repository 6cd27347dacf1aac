CREATE TABLE IF NOT EXISTS ModifyStock (
    CastingId CHAR(36) NOT NULL,
    BatchId BIGINT NOT NULL,
    PlantId INT NOT NULL,
    MetalId BIGINT NOT NULL,
    EntityId INT NOT NULL,
    Stock DECIMAL(18,3) NOT NULL DEFAULT 0,
    SandTypeId INT,
    OperatorId INT,
    CastingWeight DECIMAL(18,3) NOT NULL DEFAULT 0,
    HeatCode VARCHAR(50),
    PRIMARY KEY (CastingId, BatchId, PlantId)
);
