CREATE TABLE IF NOT EXISTS RFQMaster (
    MasterId BIGINT NOT NULL AUTO_INCREMENT,
    EntityId INT NOT NULL,
    PlantId VARCHAR(50),
    SeriesId INT,
    RFQNo VARCHAR(50) NOT NULL,
    RFQDate DATE NOT NULL,
    ReportTitle VARCHAR(200),
    Remarks VARCHAR(500),
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    DeletedBy BIGINT,
    CreatedBy BIGINT,
    PRIMARY KEY (MasterId)
);
