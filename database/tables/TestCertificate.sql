CREATE TABLE IF NOT EXISTS TestCertificate (
    TestCertificateId INT NOT NULL AUTO_INCREMENT,
    TCNo VARCHAR(50),
    TCDate DATETIME,
    DispatchID INT,
    CustomerId CHAR(36),
    CastingId CHAR(36),
    MetalId INT,
    TemplateId INT,
    SeriesId INT,
    EntityId INT NOT NULL,
    PlantId VARCHAR(50),
    Remarks VARCHAR(1000),
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    CreatedBy INT,
    CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (TestCertificateId)
);
