CREATE TABLE IF NOT EXISTS MoldTypeMaster (
    MoldTypeId CHAR(36) NOT NULL,
    MoldTypeName VARCHAR(200) NOT NULL,
    EntityId INT NOT NULL,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    PRIMARY KEY (MoldTypeId)
);
