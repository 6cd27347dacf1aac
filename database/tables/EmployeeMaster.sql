CREATE TABLE IF NOT EXISTS EmployeeMaster (
    EmployeeId CHAR(36) NOT NULL,
    EntityId INT,
    EmployeeName VARCHAR(200) NOT NULL,
    PRIMARY KEY (EmployeeId)
);
