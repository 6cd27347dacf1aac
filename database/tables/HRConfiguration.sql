CREATE TABLE IF NOT EXISTS HRConfiguration (
    HRConfigurationId INT NOT NULL AUTO_INCREMENT,
    ConfigName VARCHAR(200) NOT NULL,
    ConfigValue VARCHAR(500),
    EntityId INT NOT NULL DEFAULT 0,
    PRIMARY KEY (HRConfigurationId)
);
