CREATE TABLE IF NOT EXISTS CustomerAddress (
    LocationId CHAR(36) NOT NULL,
    CustomerId CHAR(36) NOT NULL,
    AddressNameId INT,
    Street VARCHAR(500),
    Area VARCHAR(300),
    CityId INT,
    Pincode INT,
    IsBilling TINYINT(1) NOT NULL DEFAULT 0,
    IsShipping TINYINT(1) NOT NULL DEFAULT 0,
    PRIMARY KEY (LocationId)
);
