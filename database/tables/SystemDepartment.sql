CREATE TABLE IF NOT EXISTS SystemDepartment (
    SysDepartmentId INT NOT NULL AUTO_INCREMENT,
    SysDepartmentName VARCHAR(200) NOT NULL,
    PRIMARY KEY (SysDepartmentId)
);
