-- QuotationCompareRegisterDataProvider: comparison of supplier quotations per RFQ.
DELIMITER //

DROP PROCEDURE IF EXISTS GetAllFRQNo //
CREATE PROCEDURE GetAllFRQNo(IN EntityId INT)
BEGIN
    SELECT DISTINCT r.MasterId AS RFQId, r.RFQNo FROM QuotationCompareMaster q JOIN RFQMaster r ON r.MasterId = q.RFQMasterId
    WHERE q.IsDeleted = 0 AND q.EntityId = EntityId ORDER BY r.RFQNo;
END //

DROP PROCEDURE IF EXISTS GetQuotationCompareSupplierName //
CREATE PROCEDURE GetQuotationCompareSupplierName(IN EntityId INT, IN RFQId BIGINT)
BEGIN
    SELECT DISTINCT t.SupplierId, c.CustomerName AS SupplierName FROM QuotationCompareMaster q JOIN QuotationCompareTrans t ON t.QuotationCompareId = q.QuotationCompareId
    LEFT JOIN CustomerMaster c ON c.CustomerId = t.SupplierId
    WHERE q.IsDeleted = 0 AND q.EntityId = EntityId AND (RFQId = 0 OR q.RFQMasterId = RFQId) ORDER BY c.CustomerName;
END //

DROP PROCEDURE IF EXISTS GetQuotationCompare //
CREATE PROCEDURE GetQuotationCompare(IN EntityId INT, IN RFQId BIGINT, IN PurchaseItemId CHAR(36))
BEGIN
    SELECT q.QuotationCompareId, r.RFQNo, q.CompareDate, q.Remarks, COUNT(DISTINCT t.SupplierId) AS SupplierCount, COUNT(DISTINCT t.PurchaseItemId) AS ItemCount
    FROM QuotationCompareMaster q JOIN RFQMaster r ON r.MasterId = q.RFQMasterId LEFT JOIN QuotationCompareTrans t ON t.QuotationCompareId = q.QuotationCompareId
    WHERE q.IsDeleted = 0 AND q.EntityId = EntityId AND (RFQId = 0 OR q.RFQMasterId = RFQId)
      AND (PurchaseItemId = '00000000-0000-0000-0000-000000000000' OR EXISTS (SELECT 1 FROM QuotationCompareTrans x WHERE x.QuotationCompareId = q.QuotationCompareId AND x.PurchaseItemId = PurchaseItemId))
    GROUP BY q.QuotationCompareId, r.RFQNo, q.CompareDate, q.Remarks ORDER BY q.CompareDate DESC;
END //

DROP PROCEDURE IF EXISTS GetQuotationCompareImage //
CREATE PROCEDURE GetQuotationCompareImage(IN QuotationCompareId CHAR(36))
BEGIN
    SELECT q.QuotationCompareId, q.ImageName, q.Image FROM QuotationCompareMaster q WHERE q.QuotationCompareId = QuotationCompareId AND q.Image IS NOT NULL;
END //

DROP PROCEDURE IF EXISTS GetQuotationCompareReport //
CREATE PROCEDURE GetQuotationCompareReport(IN EntityId INT, IN RFQId BIGINT, IN PurchaseItemId CHAR(36))
BEGIN
    -- One row per supplier and item; the report counts the distinct SupplierId values for its columns.
    SELECT r.RFQNo, q.CompareDate, t.SupplierId, c.CustomerName AS SupplierName, t.PurchaseItemId, p.ItemCode, p.ItemName, t.Rate, t.IsSelected
    FROM QuotationCompareMaster q JOIN RFQMaster r ON r.MasterId = q.RFQMasterId JOIN QuotationCompareTrans t ON t.QuotationCompareId = q.QuotationCompareId
    JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId LEFT JOIN CustomerMaster c ON c.CustomerId = t.SupplierId
    WHERE q.IsDeleted = 0 AND q.EntityId = EntityId AND (RFQId = 0 OR q.RFQMasterId = RFQId)
      AND (PurchaseItemId = '00000000-0000-0000-0000-000000000000' OR t.PurchaseItemId = PurchaseItemId)
    ORDER BY p.ItemName, c.CustomerName;
END //

DROP PROCEDURE IF EXISTS IsAnyPOPreparedAgainstQuotationCompare //
CREATE PROCEDURE IsAnyPOPreparedAgainstQuotationCompare(IN QuotationCompareId CHAR(36))
BEGIN
    SELECT COUNT(*) FROM PurchaseOrderMaster o WHERE o.QuotationCompareId = QuotationCompareId AND o.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS DeleteQuotationCompare //
CREATE PROCEDURE DeleteQuotationCompare(IN QuotationCompareId CHAR(36), IN UserId BIGINT)
BEGIN
    UPDATE QuotationCompareMaster q SET q.IsDeleted = 1, q.DeletedBy = UserId WHERE q.QuotationCompareId = QuotationCompareId AND q.IsDeleted = 0
      AND NOT EXISTS (SELECT 1 FROM PurchaseOrderMaster o WHERE o.QuotationCompareId = q.QuotationCompareId AND o.IsDeleted = 0);
END //

DELIMITER ;
