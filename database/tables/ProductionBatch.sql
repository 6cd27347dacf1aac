CREATE TABLE IF NOT EXISTS ProductionBatch (
    BatchId BIGINT NOT NULL AUTO_INCREMENT,
    BatchNo VARCHAR(100),
    HeatNo VARCHAR(100),
    HMA INT NOT NULL DEFAULT 0,
    EntityId INT,
    PlantId INT,
    MetalId INT,
    ChargeName VARCHAR(200),
    FurnaceId BIGINT,
    ProductionDate DATETIME,
    IsManual TINYINT(1) NOT NULL DEFAULT 0,
    CreatedBy INT,
    CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (BatchId)
);
