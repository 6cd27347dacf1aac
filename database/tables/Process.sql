CREATE TABLE IF NOT EXISTS Process (
    ProcessId CHAR(36) NOT NULL,
    ProcessName VARCHAR(100),
    EntityId INT NOT NULL,
    PRIMARY KEY (ProcessId)
);
