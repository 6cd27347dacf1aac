CREATE TABLE IF NOT EXISTS MaintenanceEntryImage (
    MaintenanceEntryImageId BIGINT NOT NULL AUTO_INCREMENT,
    MaintenanceEntryId BIGINT NOT NULL,
    Photo VARCHAR(300),
    PRIMARY KEY (MaintenanceEntryImageId)
);
