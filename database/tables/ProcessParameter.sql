CREATE TABLE IF NOT EXISTS ProcessParameter (
    ParameterId BIGINT NOT NULL AUTO_INCREMENT,
    ProcessId CHAR(36) NOT NULL,
    ParameterName VARCHAR(200) NOT NULL,
    PRIMARY KEY (ParameterId)
);
