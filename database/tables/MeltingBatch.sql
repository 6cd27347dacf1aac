CREATE TABLE IF NOT EXISTS MeltingBatch (
    BatchId BIGINT NOT NULL AUTO_INCREMENT,
    BatchNo VARCHAR(100) NOT NULL,
    HeatCode VARCHAR(100),
    MetalId BIGINT NOT NULL,
    FurnaceId BIGINT,
    ProductionDate DATETIME,
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (BatchId)
);
