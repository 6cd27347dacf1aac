CREATE TABLE IF NOT EXISTS RateContract (
    RateContractId BIGINT NOT NULL AUTO_INCREMENT,
    SupplierId CHAR(36),
    ProcessId CHAR(36),
    CastingId CHAR(36),
    BOMId INT NOT NULL DEFAULT 0,
    Rate DECIMAL(18,4),
    FromDate DATETIME,
    EntityId INT NOT NULL,
    PlantId INT,
    PageName VARCHAR(100),
    IsBlock TINYINT(1) NOT NULL DEFAULT 0,
    PRIMARY KEY (RateContractId)
);
