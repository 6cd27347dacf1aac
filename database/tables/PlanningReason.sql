CREATE TABLE IF NOT EXISTS PlanningReason (
    PlanningReasonId BIGINT NOT NULL AUTO_INCREMENT,
    ReasonName VARCHAR(200) NOT NULL,
    EntityId INT NOT NULL,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    CreatedBy INT,
    CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedBy INT,
    ModifiedOn DATETIME,
    PRIMARY KEY (PlanningReasonId)
);
