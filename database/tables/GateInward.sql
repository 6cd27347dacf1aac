CREATE TABLE IF NOT EXISTS GateInward (
    InwardId BIGINT NOT NULL AUTO_INCREMENT,
    InwardNo VARCHAR(50),
    InwardDate DATE,
    PartyName VARCHAR(200),
    ChallanNo VARCHAR(50),
    ChallanDate DATE,
    VehicleNo VARCHAR(50),
    Remarks VARCHAR(500),
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (InwardId)
);
