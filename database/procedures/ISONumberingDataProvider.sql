

-- Reports, charts and dashboards
DELIMITER //

DROP PROCEDURE IF EXISTS GetISODetail //
CREATE PROCEDURE GetISODetail(IN `PageCode` VARCHAR(500))
BEGIN
    SELECT MAX(IF(c.ConfigName = 'DocNo', c.ConfigValue, NULL)) AS DocNo, MAX(IF(c.ConfigName = 'RevisionNo', c.ConfigValue, NULL)) AS RevisionNo, MAX(IF(c.ConfigName = 'RevisionDate', c.ConfigValue, NULL)) AS RevisionDate
    FROM ConfigurationSetting c WHERE c.ConfigGroup = CONCAT('ISO_', PageCode) HAVING COUNT(*) > 0;
END //

DELIMITER ;
