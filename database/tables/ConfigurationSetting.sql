CREATE TABLE IF NOT EXISTS ConfigurationSetting (
    ConfigId INT NOT NULL AUTO_INCREMENT,
    ConfigGroup VARCHAR(100),
    ConfigName VARCHAR(200) NOT NULL,
    ConfigValue VARCHAR(500),
    EntityId INT NOT NULL DEFAULT 0,
    PRIMARY KEY (ConfigId)
);
