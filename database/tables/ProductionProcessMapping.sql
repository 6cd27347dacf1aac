CREATE TABLE IF NOT EXISTS ProductionProcessMapping (
    MappingId CHAR(36) NOT NULL,
    CastingId CHAR(36),
    ProcessId CHAR(36) NOT NULL,
    SequenceNo INT,
    EmployeeId BIGINT,
    EquipmentName VARCHAR(200),
    SpRequirementId CHAR(36),
    PRIMARY KEY (MappingId)
);
