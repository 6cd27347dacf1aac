CREATE TABLE IF NOT EXISTS CoreMaster (
    CoreId CHAR(36) NOT NULL,
    CoreName VARCHAR(200) NOT NULL,
    CoreCode VARCHAR(100),
    CastingId CHAR(36),
    PatternId CHAR(36),
    NoOfCorePerCasting INT NOT NULL DEFAULT 1,
    CoreWeight DECIMAL(18,3) NOT NULL DEFAULT 0,
    SandTypeId INT,
    ImagePath VARCHAR(500),
    EntityId INT NOT NULL,
    PlantId INT,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (CoreId)
);
