-- Casting dimension inspection: the report header, its measured parameters and the heats inspected.
CREATE TABLE IF NOT EXISTS CastingDimInspection (
    InspectionId BIGINT NOT NULL AUTO_INCREMENT,
    ReportNo VARCHAR(50),
    EntryNo VARCHAR(50),
    InspectionDate DATETIME NOT NULL,
    CastingId CHAR(36) NOT NULL,
    SeriesId BIGINT,
    OrderId CHAR(36),
    InspectionQty DECIMAL(18,3) NOT NULL DEFAULT 0,
    SampleQty DECIMAL(18,3) NOT NULL DEFAULT 0,
    Note VARCHAR(1000),
    UpdateSrNo INT NOT NULL DEFAULT 0,
    DrawingNo VARCHAR(100),
    IsStatic TINYINT(1) NOT NULL DEFAULT 0,
    ProcessId CHAR(36),
    MetalId INT,
    SurfaceCondition VARCHAR(200),
    EntityId INT NOT NULL,
    CreatedBy INT,
    CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (InspectionId)
);
