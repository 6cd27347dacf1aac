CREATE TABLE IF NOT EXISTS PatternReturn (
    PatternReturnId CHAR(36) NOT NULL,
    ReturnCode VARCHAR(100) NOT NULL,
    ReturnDate DATETIME NOT NULL,
    PatternIssueId CHAR(36),
    PatternId CHAR(36),
    Quantity INT NOT NULL DEFAULT 1,
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (PatternReturnId)
);
