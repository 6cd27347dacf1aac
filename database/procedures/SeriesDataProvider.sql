DELIMITER //

DROP PROCEDURE IF EXISTS CheckSampleSeries //
CREATE PROCEDURE CheckSampleSeries(IN SeriesId INT)
BEGIN
    SELECT COUNT(*) FROM InvoiceSeriesMaster s WHERE s.SeriesId = SeriesId AND s.IsSample = 1;
END //

DROP PROCEDURE IF EXISTS GetSeriesType //
CREATE PROCEDURE GetSeriesType(IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN SeriesType INT,
    IN PageName VARCHAR(200),
    IN IsBlock TINYINT(1))
BEGIN
    SELECT s.SeriesId, s.InvoiceSeriesName AS SeriesName, s.Prefix, s.SeriesType, s.IsDefault, s.IsExport, s.IsSample, s.IsActive FROM InvoiceSeriesMaster s
    WHERE s.IsDeleted = 0
      AND s.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR s.PlantId = 0 OR FIND_IN_SET(s.PlantId, PlantId) > 0)
      AND (IFNULL(SeriesType, 0) = 0 OR s.SeriesType = SeriesType)
      AND (IFNULL(IsBlock, 0) = 1 OR s.IsActive = 1)
    ORDER BY s.IsDefault DESC, s.InvoiceSeriesName;
END //

DELIMITER ;
