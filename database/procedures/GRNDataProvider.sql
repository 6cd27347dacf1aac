DELIMITER //

DROP PROCEDURE IF EXISTS GetGRNReports //
CREATE PROCEDURE GetGRNReports(IN InwardId CHAR(36), IN JobOrderEnable TINYINT(1), IN IsMatInwJobWork TINYINT(1))
BEGIN
    SELECT i.InwardId, i.InwardNo, i.InwardDate, s.CustomerName AS SupplierName, po.PONo
    FROM PatternInward i LEFT JOIN CustomerMaster s ON s.CustomerId = i.SupplierId LEFT JOIN PurchaseOrderMaster po ON po.PurchaseOrderId = i.PurchaseOrderId
    WHERE i.InwardId = InwardId;
    SELECT pm.PatternCode, c.CastingName, i.Quantity, i.Rate, i.Quantity * i.Rate AS Amount
    FROM PatternInward i LEFT JOIN PatternMaster pm ON pm.PatternId = i.PatternId LEFT JOIN CastingMaster c ON c.CastingId = pm.CastingId
    WHERE i.InwardId = InwardId;
END //

DELIMITER ;
