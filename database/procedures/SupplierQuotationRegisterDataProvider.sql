-- SupplierQuotationRegisterDataProvider: the supplier quotation register.
DELIMITER //

DROP PROCEDURE IF EXISTS GetAllQuoteNo //
CREATE PROCEDURE GetAllQuoteNo(IN EntityId INT)
BEGIN
    SELECT q.QuotationId, q.QuoteNo FROM SupplierQuotationMaster q WHERE q.IsDeleted = 0 AND q.EntityId = EntityId ORDER BY q.QuoteNo;
END //

DROP PROCEDURE IF EXISTS GetQuotationData //
CREATE PROCEDURE GetQuotationData(IN PageNumber INT, IN PageSize INT, IN EntityId INT, IN QuotationId CHAR(36), IN SupplierId CHAR(36), IN FromDate DATETIME, IN ToDate DATETIME)
BEGIN
    DECLARE lim INT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE off INT DEFAULT IF(PageNumber > 1, (PageNumber - 1) * IF(PageSize > 0, PageSize, 0), 0);
    SELECT q.QuotationId, q.QuoteNo, q.QuoteDate, q.SupplierId, c.CustomerName AS SupplierName, r.RFQNo,
           (SELECT IFNULL(SUM(t.Qty * t.Rate), 0) FROM SupplierQuotationTrans t WHERE t.QuotationId = q.QuotationId) AS Amount
    FROM SupplierQuotationMaster q LEFT JOIN CustomerMaster c ON c.CustomerId = q.SupplierId LEFT JOIN RFQMaster r ON r.MasterId = q.RFQMasterId
    WHERE q.IsDeleted = 0 AND q.EntityId = EntityId AND (QuotationId = '00000000-0000-0000-0000-000000000000' OR q.QuotationId = QuotationId)
      AND (SupplierId = '00000000-0000-0000-0000-000000000000' OR q.SupplierId = SupplierId)
      AND (FromDate < '1900-01-01' OR q.QuoteDate >= DATE(FromDate)) AND (ToDate < '1900-01-01' OR q.QuoteDate <= DATE(ToDate))
    ORDER BY q.QuoteDate DESC, q.QuoteNo LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetQuotationRegisterTotalRecords //
CREATE PROCEDURE GetQuotationRegisterTotalRecords(IN EntityId INT, IN QuotationId CHAR(36), IN SupplierId CHAR(36), IN FromDate DATETIME, IN ToDate DATETIME)
BEGIN
    SELECT COUNT(*) FROM SupplierQuotationMaster q
    WHERE q.IsDeleted = 0 AND q.EntityId = EntityId AND (QuotationId = '00000000-0000-0000-0000-000000000000' OR q.QuotationId = QuotationId)
      AND (SupplierId = '00000000-0000-0000-0000-000000000000' OR q.SupplierId = SupplierId)
      AND (FromDate < '1900-01-01' OR q.QuoteDate >= DATE(FromDate)) AND (ToDate < '1900-01-01' OR q.QuoteDate <= DATE(ToDate));
END //

DROP PROCEDURE IF EXISTS GetQuotationItem //
CREATE PROCEDURE GetQuotationItem(IN QuotationId CHAR(36))
BEGIN
    SELECT t.PurchaseItemId, p.ItemCode, p.ItemName, t.Qty, t.Rate, ROUND(t.Qty * t.Rate, 2) AS Amount
    FROM SupplierQuotationTrans t JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId WHERE t.QuotationId = QuotationId ORDER BY t.QuotationTransId;
END //

DELIMITER ;
