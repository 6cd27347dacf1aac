CREATE TABLE IF NOT EXISTS DepartmentMaster (
    DepartmentId BIGINT NOT NULL AUTO_INCREMENT,
    DepartmentName VARCHAR(200) NOT NULL,
    EntityId INT NOT NULL,
    PRIMARY KEY (DepartmentId)
);
