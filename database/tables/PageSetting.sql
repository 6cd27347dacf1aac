CREATE TABLE IF NOT EXISTS PageSetting (
    PageSettingId INT NOT NULL AUTO_INCREMENT,
    EntityId INT NOT NULL,
    Name VARCHAR(100) NOT NULL,
    PageSize VARCHAR(20),
    Orientation VARCHAR(20),
    MarginTop DECIMAL(6,2) NOT NULL DEFAULT 0,
    MarginBottom DECIMAL(6,2) NOT NULL DEFAULT 0,
    PRIMARY KEY (PageSettingId)
);
