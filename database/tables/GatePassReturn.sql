CREATE TABLE IF NOT EXISTS GatePassReturn (
    GatePassReturnId BIGINT NOT NULL AUTO_INCREMENT,
    ReturnNo VARCHAR(50),
    ReturnDate DATE,
    GatePassId BIGINT NOT NULL,
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (GatePassReturnId)
);
