CREATE TABLE IF NOT EXISTS ProcessParameter (
    ProcessParameterId CHAR(36) NOT NULL,
    ProcessId CHAR(36) NOT NULL,
    ParameterName VARCHAR(200) NOT NULL,
    PRIMARY KEY (ProcessParameterId)
);
