CREATE TABLE IF NOT EXISTS MoldingEntryHelper (
    MoldingEntryId CHAR(36) NOT NULL,
    EmployeeId BIGINT NOT NULL,
    PRIMARY KEY (MoldingEntryId, EmployeeId)
);
