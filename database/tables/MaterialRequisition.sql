CREATE TABLE IF NOT EXISTS MaterialRequisition (
    MRID BIGINT NOT NULL AUTO_INCREMENT,
    MRCode VARCHAR(50),
    MRDate DATE,
    EmployeeId BIGINT,
    MR_Status VARCHAR(20) NOT NULL DEFAULT 'Pending',
    ApprovedBy BIGINT,
    ApprovedOn DATETIME,
    Reason VARCHAR(500),
    IsShortClosed TINYINT(1) NOT NULL DEFAULT 0,
    ShortClosedBy BIGINT,
    ShortClosedOn DATETIME,
    Remarks VARCHAR(500),
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (MRID)
);
