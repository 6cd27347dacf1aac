

-- Reports, charts and dashboards
DELIMITER //

DROP PROCEDURE IF EXISTS GetMeterName //
CREATE PROCEDURE GetMeterName(IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT pm.MeterName, CAST(pm.MeterId AS CHAR) AS MeterCode, TRUE AS UseFor FROM PowerMeter pm WHERE pm.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pm.PlantId, PlantId) > 0) ORDER BY pm.MeterName;
END //

DELIMITER ;
