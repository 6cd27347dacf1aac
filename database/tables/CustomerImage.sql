CREATE TABLE IF NOT EXISTS CustomerImage (
    ImagePathId INT NOT NULL AUTO_INCREMENT,
    CustomerId CHAR(36),
    FileName VARCHAR(300),
    FilePath VARCHAR(500),
    PRIMARY KEY (ImagePathId)
);
