CREATE TABLE IF NOT EXISTS CustomerPatternMapping (
    CustomerId CHAR(36) NOT NULL,
    PatternId CHAR(36) NOT NULL,
    EntityId INT NOT NULL,
    PRIMARY KEY (CustomerId, PatternId)
);
