CREATE TABLE IF NOT EXISTS DepartmentMaster (
    DepartmentId BIGINT NOT NULL AUTO_INCREMENT,
    DepartmentName VARCHAR(200) NOT NULL,
    SysDepartmentId INT,
    EntityId INT NOT NULL,
    PRIMARY KEY (DepartmentId)
);
