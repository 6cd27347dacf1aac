CREATE TABLE IF NOT EXISTS UserPlantMapping (
    UserId INT NOT NULL,
    PlantId INT NOT NULL,
    PRIMARY KEY (UserId, PlantId)
);
