-- SeriesDataProvider (M4 part).
DELIMITER //

DROP PROCEDURE IF EXISTS GetSeriesType //
CREATE PROCEDURE GetSeriesType(IN EntityId INT, IN PlantId VARCHAR(500), IN SeriesType INT, IN PageName VARCHAR(200))
BEGIN
    SELECT s.SeriesId, s.InvoiceSeriesName, s.SeriesType, s.Prefix, s.IsDefault FROM InvoiceSeriesMaster s
    WHERE s.IsDeleted = 0 AND s.IsActive = 1 AND (s.EntityId = 0 OR s.EntityId = EntityId) AND s.SeriesType = SeriesType
      AND (IFNULL(PlantId, '') = '' OR s.PlantId = 0 OR FIND_IN_SET(s.PlantId, PlantId))
    ORDER BY s.IsDefault DESC, s.InvoiceSeriesName;
END //

DELIMITER ;
