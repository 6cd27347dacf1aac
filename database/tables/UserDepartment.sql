CREATE TABLE IF NOT EXISTS UserDepartment (
    UserId INT NOT NULL,
    DepartmentId INT NOT NULL,
    DepartmentName VARCHAR(100),
    PRIMARY KEY (UserId, DepartmentId)
);
