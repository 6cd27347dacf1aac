CREATE TABLE IF NOT EXISTS CustomerGroupMaster (
    CustomerGroupId CHAR(36) NOT NULL,
    EntityId INT NOT NULL,
    GroupCode VARCHAR(50),
    GroupName VARCHAR(200) NOT NULL,
    GroupShortCode VARCHAR(50),
    PRIMARY KEY (CustomerGroupId)
);
