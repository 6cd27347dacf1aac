DELIMITER //

DROP PROCEDURE IF EXISTS GetServerConfigurations //
CREATE PROCEDURE GetServerConfigurations()
BEGIN
    SELECT s.ServerConfigurationId, s.DatabaseBackupFilePath, s.StaticIP, s.Port FROM ServerConfiguration s ORDER BY s.ServerConfigurationId;
END //

DELIMITER ;
