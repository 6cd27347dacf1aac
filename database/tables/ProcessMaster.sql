CREATE TABLE IF NOT EXISTS ProcessMaster (
    ProcessId CHAR(36) NOT NULL,
    EntityId INT,
    ProcessCode VARCHAR(50) NOT NULL,
    ProcessName VARCHAR(200) NOT NULL,
    DepartmentId INT,
    SequenceNo INT,
    IsInspection TINYINT(1) NOT NULL DEFAULT 0,
    IsFoundryReturn TINYINT(1) NOT NULL DEFAULT 0,
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    PRIMARY KEY (ProcessId)
);
