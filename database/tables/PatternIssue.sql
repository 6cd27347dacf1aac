CREATE TABLE IF NOT EXISTS PatternIssue (
    PatternIssueId CHAR(36) NOT NULL,
    PatternIssueCode VARCHAR(100) NOT NULL,
    SupplierId CHAR(36),
    IsReturned TINYINT(1) NOT NULL DEFAULT 0,
    IssueDate DATETIME,
    IssueTo VARCHAR(200),
    EntityId INT,
    PlantId INT,
    PRIMARY KEY (PatternIssueId)
);
