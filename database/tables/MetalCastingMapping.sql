CREATE TABLE IF NOT EXISTS MetalCastingMapping (
    CastingId CHAR(36) NOT NULL,
    MetalId BIGINT NOT NULL,
    NetWeight DECIMAL(18,3) NOT NULL DEFAULT 0,
    PRIMARY KEY (CastingId, MetalId)
);
