CREATE TABLE IF NOT EXISTS Department (
    DepartmentId BIGINT NOT NULL AUTO_INCREMENT,
    DepartmentName VARCHAR(100),
    DepartmentCode VARCHAR(20),
    PRIMARY KEY (DepartmentId)
);
