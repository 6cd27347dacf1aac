CREATE TABLE IF NOT EXISTS CastingStock (
    CastingStockId BIGINT NOT NULL AUTO_INCREMENT,
    CastingId CHAR(36),
    HeatNo VARCHAR(50),
    HeatCode VARCHAR(50),
    Stage VARCHAR(30),
    Qty DECIMAL(18,3) NOT NULL DEFAULT 0,
    EntityId INT NOT NULL,
    PlantId INT,
    ProductionDate DATETIME,
    ProcessId CHAR(36),
    PRIMARY KEY (CastingStockId)
);
