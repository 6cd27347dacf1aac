CREATE TABLE IF NOT EXISTS PatternInspection (
    InspectionId CHAR(36) NOT NULL,
    InspectionNo VARCHAR(100) NOT NULL,
    InspectionDate DATETIME NOT NULL,
    InwardId CHAR(36),
    PatternId CHAR(36),
    Result VARCHAR(50),
    Remarks VARCHAR(500),
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (InspectionId)
);
