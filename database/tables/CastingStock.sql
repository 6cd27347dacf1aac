CREATE TABLE IF NOT EXISTS CastingStock (
    CastingId CHAR(36) NOT NULL,
    ProcessId CHAR(36) NOT NULL,
    PlantId INT NOT NULL,
    Quantity INT NOT NULL DEFAULT 0,
    PRIMARY KEY (CastingId, ProcessId, PlantId)
);
