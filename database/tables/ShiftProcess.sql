CREATE TABLE IF NOT EXISTS ShiftProcess (
    ShiftId INT NOT NULL,
    ProcessId CHAR(36) NOT NULL,
    PRIMARY KEY (ShiftId, ProcessId)
);
