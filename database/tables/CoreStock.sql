CREATE TABLE IF NOT EXISTS CoreStock (
    CoreId CHAR(36) NOT NULL,
    CoreName VARCHAR(200),
    CastingId CHAR(36),
    PatternId CHAR(36),
    UsedForProduction TINYINT(1) NOT NULL DEFAULT 1,
    Qty DECIMAL(18,3) NOT NULL DEFAULT 0,
    EntityId INT NOT NULL,
    PlantId INT NOT NULL,
    PRIMARY KEY (CoreId, PlantId)
);
