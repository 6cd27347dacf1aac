CREATE TABLE IF NOT EXISTS ChargeMaster (
    ChargeId INT NOT NULL AUTO_INCREMENT,
    EntityId INT,
    ChargeName VARCHAR(200) NOT NULL,
    PRIMARY KEY (ChargeId)
);
