CREATE TABLE IF NOT EXISTS CastingPlantMapping (
    CastingId CHAR(36) NOT NULL,
    PlantId INT NOT NULL,
    PRIMARY KEY (CastingId, PlantId)
);
