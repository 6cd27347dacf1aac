-- De-assembly of rejected castings: the castings taken back and the items they give back to stock.
CREATE TABLE IF NOT EXISTS DeAssemble (
    DeAssembleId BIGINT NOT NULL AUTO_INCREMENT,
    DeAssembleNo VARCHAR(50),
    DeAssembleDate DATETIME NOT NULL,
    RejectionId BIGINT,
    CastingId CHAR(36),
    HeatNo VARCHAR(100),
    Qty DECIMAL(18,3) NOT NULL DEFAULT 0,
    Remark VARCHAR(500),
    EntityId INT NOT NULL,
    PlantId INT,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    CreatedBy INT,
    CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UpdatedBy INT,
    UpdatedOn DATETIME,
    PRIMARY KEY (DeAssembleId)
);
