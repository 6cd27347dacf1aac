CREATE TABLE IF NOT EXISTS ProcurementPlanningMaster (
    ProcurementMstID CHAR(36) NOT NULL,
    EntityId INT NOT NULL,
    ProcurementDate DATE NOT NULL,
    Type VARCHAR(50),
    Rate VARCHAR(50),
    FromDate DATE,
    ToDate DATE,
    CastingId CHAR(36),
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    CreatedBy BIGINT,
    PRIMARY KEY (ProcurementMstID)
);
