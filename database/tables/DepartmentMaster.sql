CREATE TABLE IF NOT EXISTS DepartmentMaster (
    DepartmentId INT NOT NULL AUTO_INCREMENT,
    DepartmentName VARCHAR(200) NOT NULL,
    SysDepartmentId INT,
    EntityId INT,
    PRIMARY KEY (DepartmentId)
);
