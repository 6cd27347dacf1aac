CREATE TABLE IF NOT EXISTS CompanyMaster (
    EntityId INT NOT NULL AUTO_INCREMENT,
    NameOfOrganization VARCHAR(300) NOT NULL,
    CompanyCode VARCHAR(50),
    Address VARCHAR(500),
    GSTNo VARCHAR(50),
    EmailId VARCHAR(200),
    MobileNo VARCHAR(50),
    CreatedBy INT,
    CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedBy INT,
    ModifiedOn DATETIME,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    PRIMARY KEY (EntityId)
);
