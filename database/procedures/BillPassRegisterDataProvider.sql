-- BillPassRegisterDataProvider: bill passes of booked purchase invoices.
DELIMITER //

DROP PROCEDURE IF EXISTS GetInvoicePass //
CREATE PROCEDURE GetInvoicePass(IN EntityId INT, IN PurchaseInvoiceId CHAR(36), IN InwardId BIGINT, IN StartDate DATETIME, IN EndDate DATETIME)
BEGIN
    SELECT b.BillPassId, b.PassDate, b.PassAmount, b.Remarks, i.PurchaseInvoiceId, i.CrntInvoice AS InvoiceNo, i.SupplierInvoiceNo, g.GRNNo, c.CustomerName AS SupplierName
    FROM InvoiceBillPass b JOIN PurchaseInvoiceMaster i ON i.PurchaseInvoiceId = b.PurchaseInvoiceId LEFT JOIN GRN g ON g.GRNId = b.GRNId
    LEFT JOIN CustomerMaster c ON c.CustomerId = i.SupplierId
    WHERE b.IsDeleted = 0 AND (EntityId = 0 OR b.EntityId = EntityId) AND (PurchaseInvoiceId = '00000000-0000-0000-0000-000000000000' OR b.PurchaseInvoiceId = PurchaseInvoiceId)
      AND (InwardId = 0 OR b.GRNId = InwardId)
      AND (StartDate < '1900-01-01' OR b.PassDate >= DATE(StartDate)) AND (EndDate < '1900-01-01' OR b.PassDate <= DATE(EndDate))
    ORDER BY b.PassDate DESC;
END //

DROP PROCEDURE IF EXISTS GetInvoiceNoRegisterFilter //
CREATE PROCEDURE GetInvoiceNoRegisterFilter()
BEGIN
    SELECT DISTINCT i.PurchaseInvoiceId, i.CrntInvoice AS InvoiceNo FROM InvoiceBillPass b JOIN PurchaseInvoiceMaster i ON i.PurchaseInvoiceId = b.PurchaseInvoiceId
    WHERE b.IsDeleted = 0 ORDER BY i.CrntInvoice;
END //

DROP PROCEDURE IF EXISTS GetGrnNoRegisterFilter //
CREATE PROCEDURE GetGrnNoRegisterFilter()
BEGIN
    SELECT DISTINCT g.GRNId, g.GRNNo FROM InvoiceBillPass b JOIN GRN g ON g.GRNId = b.GRNId WHERE b.IsDeleted = 0 ORDER BY g.GRNNo;
END //

DROP PROCEDURE IF EXISTS BillPassDetail //
CREATE PROCEDURE BillPassDetail(IN BillPassId CHAR(36))
BEGIN
    -- CreatedBy is the user whose name signs the exported bill pass.
    SELECT b.BillPassId, b.PassDate, b.PassAmount, b.Remarks, b.CreatedBy, i.CrntInvoice AS InvoiceNo, i.InvoiceDate, i.SupplierInvoiceNo, i.SupplierInvoiceDate,
           c.CustomerName AS SupplierName, g.GRNNo, g.GRNDate, p.ItemCode, p.ItemName, t.Qty, t.Rate, ROUND(t.Qty * t.Rate, 2) AS Amount
    FROM InvoiceBillPass b JOIN PurchaseInvoiceMaster i ON i.PurchaseInvoiceId = b.PurchaseInvoiceId LEFT JOIN GRN g ON g.GRNId = b.GRNId
    LEFT JOIN CustomerMaster c ON c.CustomerId = i.SupplierId LEFT JOIN PurchaseInvoiceTrans t ON t.PurchaseInvoiceId = i.PurchaseInvoiceId
    LEFT JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId
    WHERE b.BillPassId = BillPassId AND b.IsDeleted = 0 ORDER BY t.PurchaseInvoiceTransId;
END //

DROP PROCEDURE IF EXISTS DeleteInvoiceBillPass //
CREATE PROCEDURE DeleteInvoiceBillPass(IN BillPassId CHAR(36), IN UserId BIGINT)
BEGIN
    UPDATE InvoiceBillPass b SET b.IsDeleted = 1, b.DeletedBy = UserId WHERE b.BillPassId = BillPassId AND b.IsDeleted = 0;
END //

DELIMITER ;
