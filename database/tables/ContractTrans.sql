CREATE TABLE IF NOT EXISTS ContractTrans (
    ContractTransId BIGINT NOT NULL AUTO_INCREMENT,
    ContractId BIGINT NOT NULL,
    CastingId CHAR(36),
    Rate DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRIMARY KEY (ContractTransId)
);
