CREATE TABLE IF NOT EXISTS MechanicalInspection (
    InspectionId BIGINT NOT NULL AUTO_INCREMENT,
    InspectionDate DATETIME NOT NULL,
    BatchId BIGINT NOT NULL,
    CastingId CHAR(36),
    HeatCode VARCHAR(100),
    TensileStrength DOUBLE NOT NULL DEFAULT 0,
    YieldStrength DOUBLE NOT NULL DEFAULT 0,
    Elongation DOUBLE NOT NULL DEFAULT 0,
    Hardness DOUBLE NOT NULL DEFAULT 0,
    Result VARCHAR(20),
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (InspectionId)
);
