CREATE TABLE IF NOT EXISTS CustomerAddress (
    LocationId CHAR(36) NOT NULL,
    CustomerId CHAR(36) NOT NULL,
    Street VARCHAR(500),
    Area VARCHAR(300),
    CityId INT,
    Pincode VARCHAR(20),
    CreatedBy INT,
    PRIMARY KEY (LocationId)
);
