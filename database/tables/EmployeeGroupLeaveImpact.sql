CREATE TABLE IF NOT EXISTS EmployeeGroupLeaveImpact (
    EmployeeGroupId INT NOT NULL AUTO_INCREMENT,
    EmployeeGroupName VARCHAR(100) NOT NULL,
    LeaveImpact VARCHAR(100),
    PRIMARY KEY (EmployeeGroupId)
);
