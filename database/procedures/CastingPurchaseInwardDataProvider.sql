DELIMITER //

DROP PROCEDURE IF EXISTS CastingPurchaseInwardGetSeries //
CREATE PROCEDURE CastingPurchaseInwardGetSeries(IN EntityId INT)
BEGIN
    SELECT s.SeriesId, s.SeriesName, s.IsSalesReturn FROM Series s
    WHERE s.EntityId = EntityId AND s.Module = 'Casting Purchase Inward' ORDER BY s.SeriesName;
END //

DROP PROCEDURE IF EXISTS SearchingAllDataforCastingPurchase //
CREATE PROCEDURE SearchingAllDataforCastingPurchase(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN SeriesId BIGINT, IN SupplierId CHAR(36), IN CastingId CHAR(36), IN ChallanNo VARCHAR(50), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT ci.InwardId, ci.InwardNo, DATE_FORMAT(ci.InwardDate, '%d-%m-%Y') AS InwardDate, s.SeriesName, sp.CustomerName AS SupplierName,
        ci.ChallanNo, ci.InvoiceNo, c.CastingCode, c.CastingName, it.HeatNo, it.Qty
    FROM CastingPurchaseInward ci
    JOIN CastingPurchaseInwardItem it ON it.InwardId = ci.InwardId
    LEFT JOIN Series s ON s.SeriesId = ci.SeriesId
    LEFT JOIN CustomerMaster sp ON sp.CustomerId = ci.SupplierId
    LEFT JOIN CastingMaster c ON c.CastingId = it.CastingId
    WHERE ci.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(ci.PlantId, PlantId))
      AND (FromDate IS NULL OR ci.InwardDate >= DATE(FromDate)) AND (ToDate IS NULL OR ci.InwardDate <= DATE(ToDate))
      AND (IFNULL(SeriesId, 0) = 0 OR ci.SeriesId = SeriesId)
      AND (IFNULL(SupplierId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR ci.SupplierId = SupplierId)
      AND (IFNULL(CastingId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR it.CastingId = CastingId)
      AND (IFNULL(ChallanNo, '') = '' OR ci.ChallanNo = ChallanNo)
    ORDER BY ci.InwardDate DESC, ci.InwardId DESC, it.InwardItemId
    LIMIT ofs, lim;
END //

DROP PROCEDURE IF EXISTS GetTotalRecordsforCastingPurchase //
CREATE PROCEDURE GetTotalRecordsforCastingPurchase(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN SeriesId BIGINT, IN SupplierId CHAR(36), IN CastingId CHAR(36), IN ChallanNo VARCHAR(50))
BEGIN
    SELECT COUNT(*) AS TotalRecords
    FROM CastingPurchaseInward ci
    JOIN CastingPurchaseInwardItem it ON it.InwardId = ci.InwardId
    WHERE ci.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(ci.PlantId, PlantId))
      AND (FromDate IS NULL OR ci.InwardDate >= DATE(FromDate)) AND (ToDate IS NULL OR ci.InwardDate <= DATE(ToDate))
      AND (IFNULL(SeriesId, 0) = 0 OR ci.SeriesId = SeriesId)
      AND (IFNULL(SupplierId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR ci.SupplierId = SupplierId)
      AND (IFNULL(CastingId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR it.CastingId = CastingId)
      AND (IFNULL(ChallanNo, '') = '' OR ci.ChallanNo = ChallanNo);
END //

DROP PROCEDURE IF EXISTS DownloadCastingPurchaseInward //
CREATE PROCEDURE DownloadCastingPurchaseInward(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN SeriesId BIGINT, IN SupplierId CHAR(36), IN CastingId CHAR(36), IN ChallanNo VARCHAR(50))
BEGIN
    CALL SearchingAllDataforCastingPurchase(EntityId, PlantId, FromDate, ToDate, SeriesId, SupplierId, CastingId, ChallanNo, 0, 0);
END //

-- 1 when the series is a sales return series, else 0.
DROP PROCEDURE IF EXISTS CheckForSeriesSalesReturorNot //
CREATE PROCEDURE CheckForSeriesSalesReturorNot(IN SeriesId BIGINT)
BEGIN
    SELECT IFNULL(MAX(s.IsSalesReturn), 0) AS IsSalesReturn FROM Series s WHERE s.SeriesId = SeriesId;
END //

-- Number of inwards on the challan already returned to the customer.
DROP PROCEDURE IF EXISTS CheckForChallanNoDoneReturnToCustomer //
CREATE PROCEDURE CheckForChallanNoDoneReturnToCustomer(IN EntityId INT, IN ChallanNo VARCHAR(50))
BEGIN
    SELECT COUNT(*) AS ReturnCount FROM CastingPurchaseInward ci
    WHERE ci.EntityId = EntityId AND ci.ChallanNo = ChallanNo AND ci.IsReturnedToCustomer = 1;
END //

-- Inwards already made against the supplier's invoice.
DROP PROCEDURE IF EXISTS CheckPurchaseInvoiceForInward //
CREATE PROCEDURE CheckPurchaseInvoiceForInward(IN EntityId INT, IN SupplierId CHAR(36), IN InvoiceNo VARCHAR(50))
BEGIN
    SELECT ci.InwardId, ci.InwardNo, DATE_FORMAT(ci.InwardDate, '%d-%m-%Y') AS InwardDate, ci.InvoiceNo
    FROM CastingPurchaseInward ci
    WHERE ci.EntityId = EntityId AND ci.InvoiceNo = InvoiceNo
      AND (IFNULL(SupplierId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR ci.SupplierId = SupplierId);
END //

-- Selection lists: Flag 'Supplier' or 'Casting'.
DROP PROCEDURE IF EXISTS CastingPurchaseInwardFillCombo //
CREATE PROCEDURE CastingPurchaseInwardFillCombo(IN Flag VARCHAR(50), IN EntityId INT)
BEGIN
    IF Flag = 'Supplier' THEN
        SELECT sp.CustomerId AS Id, sp.CustomerName AS Name FROM CustomerMaster sp WHERE sp.EntityId = EntityId AND sp.CustomerFlag = 'S' ORDER BY sp.CustomerName;
    ELSEIF Flag = 'Casting' THEN
        SELECT c.CastingId AS Id, c.CastingName AS Name, c.CastingCode FROM CastingMaster c WHERE c.EntityId = EntityId ORDER BY c.CastingName;
    ELSE
        SELECT NULL AS Id, NULL AS Name FROM DUAL WHERE FALSE;
    END IF;
END //

DROP PROCEDURE IF EXISTS GetCastingInwardHeatDetails //
CREATE PROCEDURE GetCastingInwardHeatDetails(IN InwardId BIGINT)
BEGIN
    SELECT it.InwardItemId, c.CastingCode, c.CastingName, it.HeatNo, it.Qty
    FROM CastingPurchaseInwardItem it LEFT JOIN CastingMaster c ON c.CastingId = it.CastingId
    WHERE it.InwardId = InwardId ORDER BY it.InwardItemId;
END //

DELIMITER ;
