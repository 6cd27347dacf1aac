CREATE TABLE IF NOT EXISTS ProductionBatch (
    BatchId BIGINT NOT NULL AUTO_INCREMENT,
    BatchNo VARCHAR(100),
    EntityId INT,
    PlantId INT,
    MetalId INT,
    ChargeName VARCHAR(200),
    PRIMARY KEY (BatchId)
);
