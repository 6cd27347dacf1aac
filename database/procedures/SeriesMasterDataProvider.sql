DELIMITER //

DROP PROCEDURE IF EXISTS FetchInvoiceSeriesAllDetails //
CREATE PROCEDURE FetchInvoiceSeriesAllDetails(IN EntityId INT)
BEGIN
    SELECT s.SeriesId AS SeriesID, s.InvoiceSeriesName, s.SeriesType, s.Prefix, s.StartNo, s.LastNo, s.IsDefault, s.IsRejection, s.IsExport,
           s.IsAutoGRN, s.PlantId, p.PlantName
    FROM InvoiceSeriesMaster s LEFT JOIN PlantMaster p ON p.PlantId = s.PlantId
    WHERE s.EntityId = EntityId AND s.IsDeleted = 0 ORDER BY s.InvoiceSeriesName;
END //

DROP PROCEDURE IF EXISTS FetchInvoiceSeriesIdWiseDetails //
CREATE PROCEDURE FetchInvoiceSeriesIdWiseDetails(IN SeriesID INT)
BEGIN
    SELECT s.SeriesId AS SeriesID, s.InvoiceSeriesName, s.SeriesType, s.Prefix, s.StartNo, s.LastNo, s.IsDefault, s.IsRejection, s.IsExport,
           s.IsAutoGRN, s.PlantId, s.EntityId
    FROM InvoiceSeriesMaster s WHERE s.SeriesId = SeriesID AND s.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS InsertInvoiceSeries //
CREATE PROCEDURE InsertInvoiceSeries(IN SeriesID INT, IN InvoiceSeriesName VARCHAR(200), IN SeriesType INT, IN Prefix VARCHAR(50), IN StartNo INT, IN IsDefault TINYINT, IN IsRejection TINYINT, IN IsExport TINYINT, IN IsAutoGRN TINYINT, IN PlantId INT, IN EntityId INT, IN CreatedBy INT)
BEGIN
    DECLARE vSeriesId INT DEFAULT SeriesID;
    IF vSeriesId = 0 THEN
        INSERT INTO InvoiceSeriesMaster (InvoiceSeriesName, SeriesType, Prefix, StartNo, IsDefault, IsRejection, IsExport, IsAutoGRN, PlantId, EntityId, CreatedBy)
        VALUES (InvoiceSeriesName, SeriesType, Prefix, StartNo, IsDefault, IsRejection, IsExport, IsAutoGRN, PlantId, EntityId, CreatedBy);
        SET vSeriesId = LAST_INSERT_ID();
    ELSE
        UPDATE InvoiceSeriesMaster s
        SET s.InvoiceSeriesName = InvoiceSeriesName, s.SeriesType = SeriesType, s.Prefix = Prefix, s.StartNo = StartNo, s.IsDefault = IsDefault,
            s.IsRejection = IsRejection, s.IsExport = IsExport, s.IsAutoGRN = IsAutoGRN, s.PlantId = PlantId
        WHERE s.SeriesId = vSeriesId;
    END IF;
    SELECT vSeriesId AS SeriesID;
END //

DROP PROCEDURE IF EXISTS DeleteInvoiceSeries //
CREATE PROCEDURE DeleteInvoiceSeries(IN SeriesID INT, IN CreatedBy INT)
BEGIN
    UPDATE InvoiceSeriesMaster s SET s.IsDeleted = 1 WHERE s.SeriesId = SeriesID AND s.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS SPCheckDomesticSeriesExists //
CREATE PROCEDURE SPCheckDomesticSeriesExists(IN SeriesID INT)
BEGIN
    SELECT COUNT(*) FROM InvoiceSeriesMaster s WHERE s.SeriesId = SeriesID AND s.IsExport = 0 AND s.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS CheckIsPlantMappedANdAlreadyUsed //
CREATE PROCEDURE CheckIsPlantMappedANdAlreadyUsed(IN SeriesID INT, IN InvoiceSeriesName VARCHAR(200), IN SeriesType INT, IN Prefix VARCHAR(50), IN StartNo INT, IN IsDefault TINYINT, IN IsRejection TINYINT, IN IsExport TINYINT, IN IsAutoGRN TINYINT, IN PlantId INT, IN EntityId INT, IN CreatedBy INT)
BEGIN
    SELECT s.SeriesId AS SeriesID, s.InvoiceSeriesName, s.PlantId, IF(s.LastNo > 0, 1, 0) AS IsUsed
    FROM InvoiceSeriesMaster s
    WHERE s.PlantId = PlantId AND s.SeriesType = SeriesType AND s.EntityId = EntityId AND s.SeriesId <> SeriesID AND s.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS CheckSeriesName //
CREATE PROCEDURE CheckSeriesName(IN SeriesID INT, IN InvoiceSeriesName VARCHAR(200), IN SeriesType INT, IN Prefix VARCHAR(50), IN StartNo INT, IN IsDefault TINYINT, IN IsRejection TINYINT, IN IsExport TINYINT, IN IsAutoGRN TINYINT, IN PlantId INT, IN EntityId INT, IN CreatedBy INT)
BEGIN
    SELECT COUNT(*) FROM InvoiceSeriesMaster s
    WHERE s.InvoiceSeriesName = InvoiceSeriesName AND s.EntityId = EntityId AND s.SeriesId <> SeriesID AND s.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS IsAutoGRNExists //
CREATE PROCEDURE IsAutoGRNExists(IN SeriesID INT, IN InvoiceSeriesName VARCHAR(200), IN SeriesType INT, IN Prefix VARCHAR(50), IN StartNo INT, IN IsDefault TINYINT, IN IsRejection TINYINT, IN IsExport TINYINT, IN IsAutoGRN TINYINT, IN PlantId INT, IN EntityId INT, IN CreatedBy INT)
BEGIN
    SELECT COUNT(*) FROM InvoiceSeriesMaster s
    WHERE s.IsAutoGRN = 1 AND s.PlantId = PlantId AND s.EntityId = EntityId AND s.SeriesId <> SeriesID AND s.IsDeleted = 0;
END //

DELIMITER ;
