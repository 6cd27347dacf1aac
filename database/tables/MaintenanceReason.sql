CREATE TABLE IF NOT EXISTS MaintenanceReason (
    ReasonID INT NOT NULL AUTO_INCREMENT,
    Reason VARCHAR(200),
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    SysDepartmentId CHAR(36),
    PRIMARY KEY (ReasonID)
);
