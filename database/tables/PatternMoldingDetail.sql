CREATE TABLE IF NOT EXISTS PatternMoldingDetail (
    PatternId CHAR(36) NOT NULL,
    PatternType INT NOT NULL DEFAULT 1,
    MatchPlateId CHAR(36),
    MatchPlateCode VARCHAR(100),
    NoOfPatternOnMatchPlate INT NOT NULL DEFAULT 1,
    MoldBoxId CHAR(36),
    SandTypeId INT,
    SandWeight DECIMAL(18,3) NOT NULL DEFAULT 0,
    PRIMARY KEY (PatternId)
);
