DELIMITER //

DROP PROCEDURE IF EXISTS GetAppConfigurations //
CREATE PROCEDURE GetAppConfigurations()
BEGIN
    SELECT a.* FROM ApplicationConfiguration a ORDER BY a.ConfigId LIMIT 1;
END //

DROP PROCEDURE IF EXISTS GetPageConfigurations //
CREATE PROCEDURE GetPageConfigurations(IN EntityId INT)
BEGIN
    SELECT pc.* FROM PageConfiguration pc WHERE pc.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS GetServerConfigurations //
CREATE PROCEDURE GetServerConfigurations()
BEGIN
    SELECT sc.* FROM ServerConfiguration sc ORDER BY sc.ServerConfigurationId;
END //

DROP PROCEDURE IF EXISTS GetDateBefore //
CREATE PROCEDURE GetDateBefore(IN PageCode VARCHAR(50))
BEGIN
    SELECT IFNULL(MAX(d.DaysBefore), 0) FROM DateLockSetting d WHERE d.PageCode = PageCode;
END //

DROP PROCEDURE IF EXISTS GetDateForward //
CREATE PROCEDURE GetDateForward(IN PageCode VARCHAR(50))
BEGIN
    SELECT IFNULL(MAX(d.DaysForward), 0) FROM DateLockSetting d WHERE d.PageCode = PageCode;
END //

DROP PROCEDURE IF EXISTS GetCurrency //
CREATE PROCEDURE GetCurrency()
BEGIN
    SELECT c.CurrencyID, c.Currency, c.Symbol, c.IsDefault FROM CurrencyMaster c ORDER BY c.Currency;
END //

DROP PROCEDURE IF EXISTS GetUqcData //
CREATE PROCEDURE GetUqcData()
BEGIN
    SELECT u.Id, u.UQC, u.UQCDisplayName FROM UQCMaster u;
END //

DELIMITER ;
