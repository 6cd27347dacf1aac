CREATE TABLE IF NOT EXISTS CastingSchedulingMst (
    CastingSchedulingMstId BIGINT NOT NULL AUTO_INCREMENT,
    CastingId CHAR(36) NOT NULL,
    MetalId BIGINT,
    BatchQty INT NOT NULL DEFAULT 0,
    MoldLineId CHAR(36),
    PatternId CHAR(36),
    EntityId BIGINT NOT NULL,
    CreatedBy BIGINT,
    CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (CastingSchedulingMstId)
);
