CREATE TABLE IF NOT EXISTS CustomerTypeMaster (
    CustomerTypeId CHAR(36) NOT NULL,
    EntityId INT NOT NULL,
    TypeName VARCHAR(200) NOT NULL,
    PRIMARY KEY (CustomerTypeId)
);
