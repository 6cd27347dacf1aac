-- RFQRegisterDataProvider: requests for quotation.
DELIMITER //

DROP PROCEDURE IF EXISTS GetRFQRegisterData //
CREATE PROCEDURE GetRFQRegisterData(IN PageNumber INT, IN PageSize INT, IN EntityId INT, IN PlantId VARCHAR(500), IN SeriesId INT, IN FromDate DATETIME, IN ToDate DATETIME,
    IN MasterId BIGINT, IN SupplierId CHAR(36))
BEGIN
    DECLARE lim INT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE off INT DEFAULT IF(PageNumber > 1, (PageNumber - 1) * IF(PageSize > 0, PageSize, 0), 0);
    SELECT r.MasterId, r.RFQNo, r.RFQDate, r.SeriesId, s.InvoiceSeriesName AS SeriesName, r.Remarks,
           (SELECT GROUP_CONCAT(c.CustomerName ORDER BY c.CustomerName SEPARATOR ', ') FROM RFQSupplier rs JOIN CustomerMaster c ON c.CustomerId = rs.SupplierId WHERE rs.MasterId = r.MasterId) AS SupplierName,
           (SELECT COUNT(*) FROM RFQItem i WHERE i.MasterId = r.MasterId) AS ItemCount
    FROM RFQMaster r LEFT JOIN InvoiceSeriesMaster s ON s.SeriesId = r.SeriesId
    WHERE r.IsDeleted = 0 AND r.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR r.PlantId IS NULL OR FIND_IN_SET(r.PlantId, PlantId))
      AND (SeriesId = 0 OR r.SeriesId = SeriesId) AND (MasterId = 0 OR r.MasterId = MasterId)
      AND (FromDate < '1900-01-01' OR r.RFQDate >= DATE(FromDate)) AND (ToDate < '1900-01-01' OR r.RFQDate <= DATE(ToDate))
      AND (SupplierId = '00000000-0000-0000-0000-000000000000' OR EXISTS (SELECT 1 FROM RFQSupplier rs WHERE rs.MasterId = r.MasterId AND rs.SupplierId = SupplierId))
    ORDER BY r.RFQDate DESC, r.MasterId DESC LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetRFQGridTotalRecord //
CREATE PROCEDURE GetRFQGridTotalRecord(IN EntityId INT, IN PlantId VARCHAR(500), IN SeriesId INT, IN FromDate DATETIME, IN ToDate DATETIME, IN MasterId BIGINT, IN SupplierId CHAR(36))
BEGIN
    SELECT COUNT(*) FROM RFQMaster r
    WHERE r.IsDeleted = 0 AND r.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR r.PlantId IS NULL OR FIND_IN_SET(r.PlantId, PlantId))
      AND (SeriesId = 0 OR r.SeriesId = SeriesId) AND (MasterId = 0 OR r.MasterId = MasterId)
      AND (FromDate < '1900-01-01' OR r.RFQDate >= DATE(FromDate)) AND (ToDate < '1900-01-01' OR r.RFQDate <= DATE(ToDate))
      AND (SupplierId = '00000000-0000-0000-0000-000000000000' OR EXISTS (SELECT 1 FROM RFQSupplier rs WHERE rs.MasterId = r.MasterId AND rs.SupplierId = SupplierId));
END //

DROP PROCEDURE IF EXISTS GetRFQReportDownload //
CREATE PROCEDURE GetRFQReportDownload(IN EntityId INT, IN PlantId VARCHAR(500), IN SeriesId INT, IN FromDate DATETIME, IN ToDate DATETIME, IN MasterId BIGINT, IN SupplierId CHAR(36))
BEGIN
    SELECT r.RFQNo, r.RFQDate, s.InvoiceSeriesName AS SeriesName, p.ItemCode, p.ItemName, i.Qty, u.UOM, i.Remarks
    FROM RFQMaster r JOIN RFQItem i ON i.MasterId = r.MasterId JOIN PurchaseItemMaster p ON p.PurchaseItemID = i.PurchaseItemId
    LEFT JOIN UOMMaster u ON u.UOMId = IFNULL(i.UOMId, p.UOMId) LEFT JOIN InvoiceSeriesMaster s ON s.SeriesId = r.SeriesId
    WHERE r.IsDeleted = 0 AND r.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR r.PlantId IS NULL OR FIND_IN_SET(r.PlantId, PlantId))
      AND (SeriesId = 0 OR r.SeriesId = SeriesId) AND (MasterId = 0 OR r.MasterId = MasterId)
      AND (FromDate < '1900-01-01' OR r.RFQDate >= DATE(FromDate)) AND (ToDate < '1900-01-01' OR r.RFQDate <= DATE(ToDate))
      AND (SupplierId = '00000000-0000-0000-0000-000000000000' OR EXISTS (SELECT 1 FROM RFQSupplier rs WHERE rs.MasterId = r.MasterId AND rs.SupplierId = SupplierId))
    ORDER BY r.RFQDate, r.RFQNo, i.RFQItemId;
END //

DROP PROCEDURE IF EXISTS GetRFQItem //
CREATE PROCEDURE GetRFQItem(IN MasterId BIGINT)
BEGIN
    SELECT i.RFQItemId, i.PurchaseItemId, p.ItemCode, p.ItemName, i.Qty, u.UOM, i.Remarks
    FROM RFQItem i JOIN PurchaseItemMaster p ON p.PurchaseItemID = i.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = IFNULL(i.UOMId, p.UOMId)
    WHERE i.MasterId = MasterId ORDER BY i.RFQItemId;
END //

DROP PROCEDURE IF EXISTS GetRFQRegisterGridDownload //
CREATE PROCEDURE GetRFQRegisterGridDownload(IN MasterId BIGINT, IN EntityId INT)
BEGIN
    -- The RFQ print: header (with its report title), items, suppliers.
    SELECT r.MasterId, r.RFQNo, r.RFQDate, r.Remarks, IFNULL(r.ReportTitle, 'Request For Quotation') AS ReportTitle, co.NameOfOrganization
    FROM RFQMaster r LEFT JOIN CompanyMaster co ON co.EntityId = r.EntityId WHERE r.MasterId = MasterId AND r.EntityId = EntityId AND r.IsDeleted = 0;
    CALL GetRFQItem(MasterId);
    SELECT rs.SupplierId, c.CustomerName AS SupplierName FROM RFQSupplier rs LEFT JOIN CustomerMaster c ON c.CustomerId = rs.SupplierId WHERE rs.MasterId = MasterId ORDER BY c.CustomerName;
END //

DROP PROCEDURE IF EXISTS CheckQuotationPrepared //
CREATE PROCEDURE CheckQuotationPrepared(IN MasterId BIGINT)
BEGIN
    SELECT q.QuotationId, q.QuoteNo, c.CustomerName AS SupplierName FROM SupplierQuotationMaster q LEFT JOIN CustomerMaster c ON c.CustomerId = q.SupplierId
    WHERE q.RFQMasterId = MasterId AND q.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS DeleteRFQRegister //
CREATE PROCEDURE DeleteRFQRegister(IN MasterId BIGINT, IN UserId BIGINT)
BEGIN
    UPDATE RFQMaster r SET r.IsDeleted = 1, r.DeletedBy = UserId WHERE r.MasterId = MasterId AND r.IsDeleted = 0
      AND NOT EXISTS (SELECT 1 FROM SupplierQuotationMaster q WHERE q.RFQMasterId = r.MasterId AND q.IsDeleted = 0);
END //

DELIMITER ;
