CREATE TABLE IF NOT EXISTS ContractMaster (
    ContractId BIGINT NOT NULL AUTO_INCREMENT,
    ContractNo VARCHAR(50),
    ContractDate DATETIME,
    CustomerId CHAR(36),
    EntityId INT NOT NULL,
    PlantId INT,
    ValidFrom DATETIME,
    ValidTo DATETIME,
    PRIMARY KEY (ContractId)
);
