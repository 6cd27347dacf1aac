CREATE TABLE IF NOT EXISTS CastingMetalMapping (
    CastingId CHAR(36) NOT NULL,
    MetalId INT NOT NULL,
    Yield DOUBLE NOT NULL DEFAULT 0,
    PRIMARY KEY (CastingId, MetalId)
);
