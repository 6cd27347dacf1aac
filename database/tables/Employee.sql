CREATE TABLE IF NOT EXISTS Employee (
    EmployeeId BIGINT NOT NULL AUTO_INCREMENT,
    EmployeeName VARCHAR(200),
    DepartmentId BIGINT,
    EntityId INT NOT NULL,
    PRIMARY KEY (EmployeeId)
);
