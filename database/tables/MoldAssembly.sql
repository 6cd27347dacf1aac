CREATE TABLE IF NOT EXISTS MoldAssembly (
    AssemblyId BIGINT NOT NULL AUTO_INCREMENT,
    MoldingEntryId CHAR(36) NOT NULL,
    HeatCode VARCHAR(100),
    Cavity INT NOT NULL DEFAULT 0,
    AssembledQty INT NOT NULL DEFAULT 0,
    RejectedQty INT NOT NULL DEFAULT 0,
    ReasonId BIGINT,
    Remarks VARCHAR(500),
    EntityId INT NOT NULL,
    PlantId INT,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    CreatedBy INT,
    CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedBy INT,
    PRIMARY KEY (AssemblyId)
);
