DELIMITER //

-- Table 0: the readings with the units consumed; table 1: units per meter.
DROP PROCEDURE IF EXISTS GetMeterReading //
CREATE PROCEDURE GetMeterReading(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN MeterId BIGINT)
BEGIN
    SELECT r.ReadingId, pm.MeterName, DATE_FORMAT(r.ReadingDate, '%d-%m-%Y') AS ReadingDate, r.OpeningReading, r.ClosingReading,
        r.ClosingReading - r.OpeningReading AS UnitsConsumed
    FROM MeterReading r LEFT JOIN PowerMeter pm ON pm.MeterId = r.MeterId
    WHERE r.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId))
      AND (FromDate IS NULL OR r.ReadingDate >= DATE(FromDate)) AND (ToDate IS NULL OR r.ReadingDate <= DATE(ToDate))
      AND (IFNULL(MeterId, 0) = 0 OR r.MeterId = MeterId)
    ORDER BY r.ReadingDate, pm.MeterName;
    SELECT pm.MeterName, SUM(r.ClosingReading - r.OpeningReading) AS UnitsConsumed
    FROM MeterReading r LEFT JOIN PowerMeter pm ON pm.MeterId = r.MeterId
    WHERE r.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId))
      AND (FromDate IS NULL OR r.ReadingDate >= DATE(FromDate)) AND (ToDate IS NULL OR r.ReadingDate <= DATE(ToDate))
      AND (IFNULL(MeterId, 0) = 0 OR r.MeterId = MeterId)
    GROUP BY pm.MeterName ORDER BY pm.MeterName;
END //

DELIMITER ;
