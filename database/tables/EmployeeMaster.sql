CREATE TABLE IF NOT EXISTS EmployeeMaster (
    EmployeeId BIGINT NOT NULL AUTO_INCREMENT,
    EmployeeCode VARCHAR(50),
    EmployeeName VARCHAR(200) NOT NULL,
    FName VARCHAR(100),
    MName VARCHAR(100),
    LName VARCHAR(100),
    EmailId VARCHAR(200),
    MobileNo VARCHAR(50),
    ProfilePic LONGBLOB,
    DepartmentCode VARCHAR(50),
    EmployeeType INT NOT NULL DEFAULT 0,
    ProcessId CHAR(36),
    IsContractor TINYINT(1) NOT NULL DEFAULT 0,
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    EntityId INT NOT NULL DEFAULT 0,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    PRIMARY KEY (EmployeeId)
);
