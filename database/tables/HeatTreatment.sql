CREATE TABLE IF NOT EXISTS HeatTreatment (
    HeatTreatmentId BIGINT NOT NULL AUTO_INCREMENT,
    TreatmentDate DATETIME NOT NULL,
    CycleNo VARCHAR(50),
    CycleType VARCHAR(100),
    FurnaceName VARCHAR(200),
    StartTime DATETIME,
    EndTime DATETIME,
    Temperature DOUBLE NOT NULL DEFAULT 0,
    Remarks VARCHAR(500),
    EntityId INT NOT NULL,
    PlantId INT,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedOn DATETIME,
    PRIMARY KEY (HeatTreatmentId)
);
