CREATE TABLE IF NOT EXISTS CastingRouteCard (
    CastingId CHAR(36) NOT NULL,
    ProcessId CHAR(36) NOT NULL,
    Sequence INT NOT NULL DEFAULT 0,
    EntityId INT NOT NULL,
    PlantId INT,
    CreatedBy INT,
    CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (CastingId, ProcessId)
);
