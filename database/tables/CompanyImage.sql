CREATE TABLE IF NOT EXISTS CompanyImage (
    EntityId INT NOT NULL,
    ImageType VARCHAR(50) NOT NULL,
    Image LONGBLOB,
    PRIMARY KEY (EntityId, ImageType)
);
