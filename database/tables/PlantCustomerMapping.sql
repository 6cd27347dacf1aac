CREATE TABLE IF NOT EXISTS PlantCustomerMapping (
    CustomerId CHAR(36) NOT NULL,
    PlantId INT NOT NULL,
    PRIMARY KEY (CustomerId, PlantId)
);
