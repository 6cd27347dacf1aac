CREATE TABLE IF NOT EXISTS GatePass (
    GatePassId BIGINT NOT NULL AUTO_INCREMENT,
    GatePassNo VARCHAR(50),
    GatePassDate DATE,
    SupplierId CHAR(36),
    PartyName VARCHAR(200),
    Purpose VARCHAR(200),
    IsReturnable TINYINT(1) NOT NULL DEFAULT 1,
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (GatePassId)
);
