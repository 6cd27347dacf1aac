CREATE TABLE IF NOT EXISTS FinishedGoodsStock (
    StockId BIGINT NOT NULL AUTO_INCREMENT,
    CastingId CHAR(36) NOT NULL,
    HeatNo VARCHAR(50),
    HeatCode VARCHAR(50),
    MetalId INT,
    EntityId INT NOT NULL,
    PlantId INT,
    Qty DECIMAL(18,3) NOT NULL DEFAULT 0,
    ProductionDate DATETIME,
    PRIMARY KEY (StockId)
);
