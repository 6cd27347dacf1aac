CREATE TABLE IF NOT EXISTS ProcessMaster (
    ProcessId CHAR(36) NOT NULL,
    ProcessName VARCHAR(200) NOT NULL,
    EntityId INT NOT NULL DEFAULT 0,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    ProcessCode VARCHAR(50),
    Title VARCHAR(200),
    ParentProcessId CHAR(36),
    DepartmentId BIGINT,
    Sequence INT NOT NULL DEFAULT 0,
    IsDefault TINYINT(1) NOT NULL DEFAULT 0,
    IsInspection TINYINT(1) NOT NULL DEFAULT 0,
    IsFoundryReturn TINYINT(1) NOT NULL DEFAULT 0,
    CreatedBy INT,
    CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (ProcessId)
);
