CREATE TABLE IF NOT EXISTS MSProcessDelay (
    DelayId BIGINT NOT NULL AUTO_INCREMENT,
    MSProcessPerformID CHAR(36) NOT NULL,
    ReasonId BIGINT,
    FromTime DATETIME,
    ToTime DATETIME,
    Remarks VARCHAR(500),
    EntityId INT,
    PlantId INT,
    PRIMARY KEY (DelayId)
);
