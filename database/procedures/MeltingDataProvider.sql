DELIMITER //

DROP PROCEDURE IF EXISTS GetFinancialYearMonth //
CREATE PROCEDURE GetFinancialYearMonth(IN EntityId INT)
BEGIN
    SELECT cs.ConfigValue FROM ConfigurationSetting cs WHERE cs.ConfigName = 'FinancialYearStartMonth' AND cs.EntityId IN (0, EntityId) ORDER BY cs.EntityId DESC LIMIT 1;
END //

DELIMITER ;
