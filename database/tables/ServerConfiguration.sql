CREATE TABLE IF NOT EXISTS ServerConfiguration (
    ServerConfigurationId INT NOT NULL AUTO_INCREMENT,
    DatabaseBackupFilePath VARCHAR(500),
    StaticIP VARCHAR(100),
    Port VARCHAR(20),
    PRIMARY KEY (ServerConfigurationId)
);
