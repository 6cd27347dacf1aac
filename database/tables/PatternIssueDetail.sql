CREATE TABLE IF NOT EXISTS PatternIssueDetail (
    PatternIssueId CHAR(36) NOT NULL,
    PatternId CHAR(36) NOT NULL,
    Quantity INT NOT NULL DEFAULT 1,
    PRIMARY KEY (PatternIssueId, PatternId)
);
