CREATE TABLE IF NOT EXISTS ProductionTarget (
    ProductionTargetId BIGINT NOT NULL AUTO_INCREMENT,
    TargetDate DATE,
    CastingId CHAR(36),
    ProcessId CHAR(36),
    TargetQty INT NOT NULL DEFAULT 0,
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (ProductionTargetId)
);
