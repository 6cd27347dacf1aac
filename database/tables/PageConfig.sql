CREATE TABLE IF NOT EXISTS PageConfig (
    PageConfigId INT NOT NULL AUTO_INCREMENT,
    EntityId BIGINT NOT NULL,
    ProcessId CHAR(36),
    MenuId BIGINT NOT NULL DEFAULT 0,
    ConfigName VARCHAR(200) NOT NULL,
    ConfigValue VARCHAR(500),
    PRIMARY KEY (PageConfigId)
);
