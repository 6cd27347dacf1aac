CREATE TABLE IF NOT EXISTS PlanningMaster (
    PlanMasterId BIGINT NOT NULL AUTO_INCREMENT,
    PlanDate DATE NOT NULL,
    PlanType INT NOT NULL DEFAULT 1,
    ShiftId INT,
    MoldLineId CHAR(36),
    ProductionBatchNo VARCHAR(50),
    Remarks VARCHAR(500),
    EntityId INT NOT NULL,
    PlantId INT,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    CreatedBy INT,
    CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (PlanMasterId)
);
