CREATE TABLE IF NOT EXISTS CustomerMaster (
    CustomerId CHAR(36) NOT NULL,
    CustomerCode VARCHAR(100),
    CustomerName VARCHAR(200) NOT NULL,
    CustomerFlag VARCHAR(10),
    EntityId INT NOT NULL,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    PRIMARY KEY (CustomerId)
);
