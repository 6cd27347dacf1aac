CREATE TABLE IF NOT EXISTS MoldStock (
    MoldStockId BIGINT NOT NULL AUTO_INCREMENT,
    PatternId CHAR(36),
    CastingId CHAR(36),
    SandTypeId CHAR(36),
    MoldingTypeId CHAR(36),
    ProcessEntryStartFromMolding TINYINT(1) NOT NULL DEFAULT 0,
    Qty DECIMAL(18,3) NOT NULL DEFAULT 0,
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (MoldStockId)
);
