CREATE TABLE IF NOT EXISTS CoreProductionHelper (
    CoreProductionMasterId CHAR(36) NOT NULL,
    EmployeeId BIGINT NOT NULL,
    PRIMARY KEY (CoreProductionMasterId, EmployeeId)
);
