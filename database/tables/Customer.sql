CREATE TABLE IF NOT EXISTS Customer (
    CustomerId CHAR(36) NOT NULL,
    CustomerName VARCHAR(200),
    CustomerCategoryId CHAR(36),
    CustomerTypeId CHAR(36),
    EntityId INT NOT NULL,
    PRIMARY KEY (CustomerId)
);
