CREATE TABLE IF NOT EXISTS CastingMaster (
    CastingId CHAR(36) NOT NULL,
    CastingCode VARCHAR(100) NOT NULL,
    CastingName VARCHAR(200) NOT NULL,
    MetalId BIGINT,
    CustomerId CHAR(36),
    DrawingNo VARCHAR(100),
    GrossWeight DECIMAL(18,3) NOT NULL DEFAULT 0,
    NetWeight DECIMAL(18,3) NOT NULL DEFAULT 0,
    Specification VARCHAR(500),
    EntityId INT NOT NULL,
    PlantId INT,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    CreatedBy INT,
    CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UpdatedBy INT,
    UpdatedOn DATETIME,
    PRIMARY KEY (CastingId)
);
