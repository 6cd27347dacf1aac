CREATE TABLE IF NOT EXISTS ServerConfiguration (
    ServerConfigurationId INT NOT NULL AUTO_INCREMENT,
    DatabaseBackupFilePath VARCHAR(500),
    StaticIP VARCHAR(100),
    Port VARCHAR(20),
    ServerPath VARCHAR(500),
    PrimIsFileUploadOnline TINYINT(1) NOT NULL DEFAULT 0,
    FtpUserName VARCHAR(100),
    FTPPassword VARCHAR(100),
    IsAutoLogout TINYINT(1) NOT NULL DEFAULT 0,
    PRIMARY KEY (ServerConfigurationId)
);
