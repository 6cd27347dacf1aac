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

-- The store receipt of a job return: its header with the company and the party, then its lines (the rows of the same return number).
DROP PROCEDURE IF EXISTS GetSRNReports //
CREATE PROCEDURE GetSRNReports(IN InwardId BIGINT, IN EntityId INT)
BEGIN
    SELECT r.JobReturnId AS InwardId, r.JRNo, r.JRDate, r.PartyChallanNo AS ChallanNo, r.PartyChallanDate AS ChallanDate, r.VehicleNo,
        s.CustomerName AS SupplierName, s.GST AS SupplierGST, co.NameOfOrganization AS CompanyName, co.Address AS CompanyAddress, co.GSTNo AS CompanyGST
    FROM JobReturn r
    LEFT JOIN CustomerMaster s ON s.CustomerId = r.SupplierId
    LEFT JOIN CompanyMaster co ON co.EntityId = r.EntityId
    WHERE r.JobReturnId = InwardId AND r.EntityId = EntityId;
    SELECT l.JobReturnId, IFNULL(i.ItemName, c.CastingName) AS ItemName, IFNULL(i.ItemCode, c.CastingCode) AS ItemCode, pm.ProcessName,
        l.OkQty, l.RejectedQty, l.LossQty, l.InwardWeight, j.ChallanNo AS JONO
    FROM JobReturn r
    JOIN JobReturn l ON l.JRNo = r.JRNo AND l.EntityId = r.EntityId AND l.IsDeleted = 0
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemID = l.ItemId
    LEFT JOIN CastingMaster c ON c.CastingId = l.CastingId
    LEFT JOIN ProcessMaster pm ON pm.ProcessId = l.ProcessId
    LEFT JOIN JobOutChallan j ON j.JobOutChallanId = l.JobOutChallanId
    WHERE r.JobReturnId = InwardId AND r.EntityId = EntityId
    ORDER BY l.JobReturnId;
END //

DELIMITER ;
