CREATE TABLE IF NOT EXISTS SpRequirementParameter (
    ParameterId CHAR(36) NOT NULL,
    SpRequirementId CHAR(36) NOT NULL,
    ParameterName VARCHAR(300) NOT NULL,
    PRIMARY KEY (ParameterId)
);
