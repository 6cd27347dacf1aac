CREATE TABLE IF NOT EXISTS CustomerCompanyMapping (
    CustomerId CHAR(36) NOT NULL,
    EntityId INT NOT NULL,
    PRIMARY KEY (CustomerId, EntityId)
);
