CREATE TABLE IF NOT EXISTS CustomerTypeMaster (
    CustomerTypeId CHAR(36) NOT NULL,
    EntityId INT NOT NULL,
    TypeCode VARCHAR(50),
    TypeName VARCHAR(200) NOT NULL,
    TypeShortCode VARCHAR(50),
    PRIMARY KEY (CustomerTypeId)
);
