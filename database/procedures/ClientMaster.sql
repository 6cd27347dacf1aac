DELIMITER //

-- The tenant's database for the X-Tenant-Id header (Web.config's MasterDB); values are stored encrypted
-- with the project's EncryptionDecryptionHelper, as in SQLConnector.xml.
DROP PROCEDURE IF EXISTS GetClientByClientCode //
CREATE PROCEDURE GetClientByClientCode(IN ClientCode VARCHAR(100))
BEGIN
    SELECT c.ServerName, c.DatabaseName, c.Username, c.Password FROM ClientMaster c WHERE c.ClientCode = ClientCode;
END //

DELIMITER ;
