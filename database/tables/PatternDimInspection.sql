CREATE TABLE IF NOT EXISTS PatternDimInspection (
    DimInspId CHAR(36) NOT NULL,
    DimInspNo VARCHAR(100) NOT NULL,
    InspectionDate DATETIME NOT NULL,
    InwardId CHAR(36),
    PatternId CHAR(36),
    Result VARCHAR(50),
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (DimInspId)
);
