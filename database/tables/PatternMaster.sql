CREATE TABLE IF NOT EXISTS PatternMaster (
    PatternId CHAR(36) NOT NULL,
    PatternCode VARCHAR(100) NOT NULL,
    CastingId CHAR(36),
    EntityId INT NOT NULL,
    CreatedBy INT,
    CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (PatternId)
);
