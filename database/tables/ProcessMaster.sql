CREATE TABLE IF NOT EXISTS ProcessMaster (
    ProcessId CHAR(36) NOT NULL,
    EntityId INT,
    ProcessCode VARCHAR(50),
    ProcessName VARCHAR(200) NOT NULL,
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    PRIMARY KEY (ProcessId)
);
