CREATE TABLE IF NOT EXISTS MoldTransfer (
    TransferId BIGINT NOT NULL AUTO_INCREMENT,
    ChallanNo VARCHAR(50) NOT NULL,
    TransferDate DATE NOT NULL,
    FromPlantId INT NOT NULL,
    ToPlantId INT NOT NULL,
    PatternId CHAR(36) NOT NULL,
    CastingId CHAR(36),
    SandTypeId INT,
    Qty INT NOT NULL DEFAULT 0,
    VehicleNo VARCHAR(50),
    Remarks VARCHAR(500),
    EntityId INT NOT NULL,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (TransferId)
);
