CREATE TABLE IF NOT EXISTS CastingMaster (
    CastingId CHAR(36) NOT NULL,
    CastingCode VARCHAR(50),
    CastingName VARCHAR(200),
    PatternId CHAR(36),
    CustomerId CHAR(36),
    Grade VARCHAR(50),
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    EntityId INT NOT NULL,
    PRIMARY KEY (CastingId)
);
