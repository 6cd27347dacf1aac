CREATE TABLE IF NOT EXISTS CommonData (
    CommonDataId INT NOT NULL AUTO_INCREMENT,
    GroupName VARCHAR(100) NOT NULL,
    DataValue VARCHAR(300) NOT NULL,
    EntityId INT,
    PlantId INT,
    PRIMARY KEY (CommonDataId)
);
