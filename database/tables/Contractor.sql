CREATE TABLE IF NOT EXISTS Contractor (
    ContractorId BIGINT NOT NULL AUTO_INCREMENT,
    ContractorName VARCHAR(200),
    EntityId INT NOT NULL,
    PRIMARY KEY (ContractorId)
);
