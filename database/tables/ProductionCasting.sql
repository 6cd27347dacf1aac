CREATE TABLE IF NOT EXISTS ProductionCasting (
    ProductionCastingId BIGINT NOT NULL AUTO_INCREMENT,
    BatchId BIGINT NOT NULL,
    CastingId CHAR(36) NOT NULL,
    PatternId CHAR(36),
    MoldTypeId CHAR(36),
    ProdQnty INT NOT NULL DEFAULT 0,
    OkQnty INT NOT NULL DEFAULT 0,
    Cavity INT NOT NULL DEFAULT 1,
    NetWeight DOUBLE NOT NULL DEFAULT 0,
    GrossWeight DOUBLE NOT NULL DEFAULT 0,
    HeatCode VARCHAR(100),
    FurtherProcessDone TINYINT(1) NOT NULL DEFAULT 0,
    PRIMARY KEY (ProductionCastingId)
);
