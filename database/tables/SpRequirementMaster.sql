CREATE TABLE IF NOT EXISTS SpRequirementMaster (
    SpRequirementId CHAR(36) NOT NULL,
    EntityId INT,
    RequirementCode VARCHAR(50),
    RequirementName VARCHAR(300) NOT NULL,
    DepartmentId INT,
    ProcessId CHAR(36),
    PRIMARY KEY (SpRequirementId)
);
