CREATE TABLE IF NOT EXISTS CustomerPatternMapping (
    PatternId CHAR(36) NOT NULL,
    CustomerId CHAR(36) NOT NULL,
    PRIMARY KEY (PatternId, CustomerId)
);
