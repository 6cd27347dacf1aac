CREATE TABLE IF NOT EXISTS EmployeeMaster (
    EmployeeId BIGINT NOT NULL AUTO_INCREMENT,
    EmployeeName VARCHAR(200) NOT NULL,
    CardNo VARCHAR(50),
    DepartmentId BIGINT,
    GroupId BIGINT,
    MobileNo VARCHAR(50),
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    EntityId INT NOT NULL,
    PlantId INT,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    CreatedBy INT,
    CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UpdatedBy INT,
    PRIMARY KEY (EmployeeId)
);
