DELIMITER //

DROP PROCEDURE IF EXISTS WareHouseGetInvoiceNo //
CREATE PROCEDURE WareHouseGetInvoiceNo(IN EntityId INT)
BEGIN
    SELECT DISTINCT w.InvoiceNo FROM WareHouseEntry w WHERE w.EntityId = EntityId AND IFNULL(w.InvoiceNo, '') <> '' ORDER BY w.InvoiceNo;
END //

DROP PROCEDURE IF EXISTS WareHouseGetAllRecord //
CREATE PROCEDURE WareHouseGetAllRecord(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN InvoiceNo VARCHAR(50), IN LocationId BIGINT,
    IN CastingId CHAR(36), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT w.WareHouseEntryId, DATE_FORMAT(w.EntryDate, '%d-%m-%Y') AS EntryDate, w.InvoiceNo, c.CastingCode, c.CastingName, l.LocationName, w.Qty
    FROM WareHouseEntry w
    LEFT JOIN CastingMaster c ON c.CastingId = w.CastingId
    LEFT JOIN WareHouseLocation l ON l.LocationId = w.LocationId
    WHERE w.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(w.PlantId, PlantId))
      AND (FromDate IS NULL OR w.EntryDate >= DATE(FromDate)) AND (ToDate IS NULL OR w.EntryDate <= DATE(ToDate))
      AND (IFNULL(InvoiceNo, '') = '' OR w.InvoiceNo = InvoiceNo)
      AND (IFNULL(LocationId, 0) = 0 OR w.LocationId = LocationId)
      AND (IFNULL(CastingId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR w.CastingId = CastingId)
    ORDER BY w.EntryDate DESC, w.WareHouseEntryId DESC
    LIMIT ofs, lim;
END //

DROP PROCEDURE IF EXISTS WareHouseTotalRecords //
CREATE PROCEDURE WareHouseTotalRecords(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN InvoiceNo VARCHAR(50), IN LocationId BIGINT,
    IN CastingId CHAR(36))
BEGIN
    SELECT COUNT(*) AS TotalRecords FROM WareHouseEntry w WHERE w.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(w.PlantId, PlantId))
      AND (FromDate IS NULL OR w.EntryDate >= DATE(FromDate)) AND (ToDate IS NULL OR w.EntryDate <= DATE(ToDate))
      AND (IFNULL(InvoiceNo, '') = '' OR w.InvoiceNo = InvoiceNo)
      AND (IFNULL(LocationId, 0) = 0 OR w.LocationId = LocationId)
      AND (IFNULL(CastingId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR w.CastingId = CastingId);
END //

-- Locations with the quantity they hold.
DROP PROCEDURE IF EXISTS WareHouseGetLocationDetails //
CREATE PROCEDURE WareHouseGetLocationDetails(IN EntityId INT)
BEGIN
    SELECT l.LocationId, l.LocationName, IFNULL(SUM(w.Qty), 0) AS Qty
    FROM WareHouseLocation l LEFT JOIN WareHouseEntry w ON w.LocationId = l.LocationId
    WHERE l.EntityId = EntityId GROUP BY l.LocationId, l.LocationName ORDER BY l.LocationName;
END //

DROP PROCEDURE IF EXISTS GetWareHouseDownload //
CREATE PROCEDURE GetWareHouseDownload(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME, IN InvoiceNo VARCHAR(50), IN LocationId BIGINT,
    IN CastingId CHAR(36))
BEGIN
    CALL WareHouseGetAllRecord(EntityId, PlantId, FromDate, ToDate, InvoiceNo, LocationId, CastingId, 0, 0);
END //

DELIMITER ;
