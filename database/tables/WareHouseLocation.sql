CREATE TABLE IF NOT EXISTS WareHouseLocation (
    LocationId BIGINT NOT NULL AUTO_INCREMENT,
    LocationName VARCHAR(100),
    EntityId INT NOT NULL,
    PRIMARY KEY (LocationId)
);
