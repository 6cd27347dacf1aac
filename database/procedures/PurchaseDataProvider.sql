DELIMITER //

DROP PROCEDURE IF EXISTS GetPurchaseOrderDetails //
CREATE PROCEDURE GetPurchaseOrderDetails(IN OrderStatus TINYINT(1), IN ShowAll TINYINT(1), IN CancelStatus TINYINT(1), IN ItemId CHAR(36), IN CustomerId CHAR(36),
    IN ItemName VARCHAR(200), IN DateFrom DATETIME, IN DateTo DATETIME, IN SeriesId INT, IN EntityId INT, IN PlantId VARCHAR(200),
    IN CustomerOrderNo VARCHAR(100), IN PurchaseOrderId CHAR(36), IN PageNumber INT, IN PageSize INT, IN InitialLoad INT)
BEGIN
    DECLARE vSize INT DEFAULT IF(PageSize > 0, PageSize, 2147483647);
    DECLARE vSkip INT DEFAULT IF(PageNumber > 1, (PageNumber - 1) * vSize, 0);
    SELECT po.PurchaseOrderId, po.PONo, po.OrderDate, s.CustomerName AS SupplierName, po.IsClosed, po.IsCancel, po.IsApprove,
        SUM(pi.Qty) AS Quantity, SUM(pi.Qty * pi.Rate) AS Amount
    FROM PurchaseOrderMaster po JOIN PurchaseOrderTrans pi ON pi.PurchaseOrderId = po.PurchaseOrderId JOIN PurchaseItemMaster i ON i.PurchaseItemID = pi.PurchaseItemId
    LEFT JOIN CustomerMaster s ON s.CustomerId = po.SupplierId
    WHERE po.EntityId = EntityId AND po.IsDeleted = 0 AND ((OrderStatus = 1 AND po.IsClosed = 0 AND po.IsCancel = 0) OR (ShowAll = 1 AND po.IsClosed = 1) OR (CancelStatus = 1 AND po.IsCancel = 1)
          OR (OrderStatus = 0 AND ShowAll = 0 AND CancelStatus = 0))
      AND (ItemId IS NULL OR ItemId = '00000000-0000-0000-0000-000000000000' OR pi.PurchaseItemId = ItemId) AND (CustomerId IS NULL OR CustomerId = '00000000-0000-0000-0000-000000000000' OR po.SupplierId = CustomerId) AND (PurchaseOrderId IS NULL OR PurchaseOrderId = '00000000-0000-0000-0000-000000000000' OR po.PurchaseOrderId = PurchaseOrderId)
      AND (ItemName IS NULL OR ItemName = '' OR i.ItemName LIKE CONCAT('%', ItemName, '%'))
      AND (CustomerOrderNo IS NULL OR CustomerOrderNo = '' OR po.PONo = CustomerOrderNo)
      AND (SeriesId = 0 OR po.SeriesId = SeriesId) AND (DateFrom < '1900-01-02' OR po.OrderDate >= DateFrom) AND (DateTo < '1900-01-02' OR po.OrderDate < DATE_ADD(DateTo, INTERVAL 1 DAY)) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(po.PlantId, PlantId))
    GROUP BY po.PurchaseOrderId, po.PONo, po.OrderDate, s.CustomerName, po.IsClosed, po.IsCancel, po.IsApprove
    ORDER BY po.OrderDate DESC LIMIT vSkip, vSize;
END //

DROP PROCEDURE IF EXISTS GetPurchaseOrderDetailsTotalRecords //
CREATE PROCEDURE GetPurchaseOrderDetailsTotalRecords(IN OrderStatus TINYINT(1), IN ShowAll TINYINT(1), IN CancelStatus TINYINT(1), IN ItemId CHAR(36), IN CustomerId CHAR(36),
    IN ItemName VARCHAR(200), IN DateFrom DATETIME, IN DateTo DATETIME, IN SeriesId INT, IN EntityId INT, IN PlantId VARCHAR(200),
    IN CustomerOrderNo VARCHAR(100), IN PurchaseOrderId CHAR(36))
BEGIN
    SELECT COUNT(DISTINCT po.PurchaseOrderId)
    FROM PurchaseOrderMaster po JOIN PurchaseOrderTrans pi ON pi.PurchaseOrderId = po.PurchaseOrderId JOIN PurchaseItemMaster i ON i.PurchaseItemID = pi.PurchaseItemId
    WHERE po.EntityId = EntityId AND po.IsDeleted = 0 AND ((OrderStatus = 1 AND po.IsClosed = 0 AND po.IsCancel = 0) OR (ShowAll = 1 AND po.IsClosed = 1) OR (CancelStatus = 1 AND po.IsCancel = 1)
          OR (OrderStatus = 0 AND ShowAll = 0 AND CancelStatus = 0))
      AND (ItemId IS NULL OR ItemId = '00000000-0000-0000-0000-000000000000' OR pi.PurchaseItemId = ItemId) AND (CustomerId IS NULL OR CustomerId = '00000000-0000-0000-0000-000000000000' OR po.SupplierId = CustomerId) AND (PurchaseOrderId IS NULL OR PurchaseOrderId = '00000000-0000-0000-0000-000000000000' OR po.PurchaseOrderId = PurchaseOrderId)
      AND (ItemName IS NULL OR ItemName = '' OR i.ItemName LIKE CONCAT('%', ItemName, '%'))
      AND (CustomerOrderNo IS NULL OR CustomerOrderNo = '' OR po.PONo = CustomerOrderNo)
      AND (SeriesId = 0 OR po.SeriesId = SeriesId) AND (DateFrom < '1900-01-02' OR po.OrderDate >= DateFrom) AND (DateTo < '1900-01-02' OR po.OrderDate < DATE_ADD(DateTo, INTERVAL 1 DAY)) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(po.PlantId, PlantId));
END //

DROP PROCEDURE IF EXISTS GetPurchaseOrderReason //
CREATE PROCEDURE GetPurchaseOrderReason(IN PurchaseOrderId CHAR(36))
BEGIN
    SELECT po.PurchaseOrderId, po.PONo, po.Reason FROM PurchaseOrderMaster po WHERE po.PurchaseOrderId = PurchaseOrderId;
END //

DROP PROCEDURE IF EXISTS GetAmendLetterDetail //
CREATE PROCEDURE GetAmendLetterDetail(IN PurchaseOrderId CHAR(36))
BEGIN
    SELECT po.PurchaseOrderId, po.PONo, po.OrderDate, po.SupplierAddress, s.CustomerName AS SupplierName
    FROM PurchaseOrderMaster po LEFT JOIN CustomerMaster s ON s.CustomerId = po.SupplierId WHERE po.PurchaseOrderId = PurchaseOrderId;
    SELECT i.ItemCode, i.ItemName, pi.Qty AS Quantity, pi.Rate, pi.Qty * pi.Rate AS Amount
    FROM PurchaseOrderTrans pi JOIN PurchaseItemMaster i ON i.PurchaseItemID = pi.PurchaseItemId WHERE pi.PurchaseOrderId = PurchaseOrderId ORDER BY i.ItemName;
END //

DROP PROCEDURE IF EXISTS GetPurchaseOrderDetailsDownload //
CREATE PROCEDURE GetPurchaseOrderDetailsDownload(IN OrderStatus TINYINT(1), IN ShowAll TINYINT(1), IN CancelStatus TINYINT(1), IN ItemId CHAR(36), IN CustomerId CHAR(36),
    IN ItemName VARCHAR(200), IN DateFrom DATETIME, IN DateTo DATETIME, IN SeriesId INT, IN EntityId INT, IN PlantId VARCHAR(200), IN PurchaseOrderId CHAR(36))
BEGIN
    SELECT po.PONo, po.OrderDate, s.CustomerName AS SupplierName, i.ItemCode, i.ItemName, pi.Qty AS Quantity, pi.Rate, pi.Qty * pi.Rate AS Amount,
        IF(po.IsCancel, 'Cancel', IF(po.IsClosed, 'Received', 'Pending')) AS Status
    FROM PurchaseOrderMaster po JOIN PurchaseOrderTrans pi ON pi.PurchaseOrderId = po.PurchaseOrderId JOIN PurchaseItemMaster i ON i.PurchaseItemID = pi.PurchaseItemId
    LEFT JOIN CustomerMaster s ON s.CustomerId = po.SupplierId
    WHERE po.EntityId = EntityId AND po.IsDeleted = 0 AND ((OrderStatus = 1 AND po.IsClosed = 0 AND po.IsCancel = 0) OR (ShowAll = 1 AND po.IsClosed = 1) OR (CancelStatus = 1 AND po.IsCancel = 1)
          OR (OrderStatus = 0 AND ShowAll = 0 AND CancelStatus = 0))
      AND (ItemId IS NULL OR ItemId = '00000000-0000-0000-0000-000000000000' OR pi.PurchaseItemId = ItemId) AND (CustomerId IS NULL OR CustomerId = '00000000-0000-0000-0000-000000000000' OR po.SupplierId = CustomerId) AND (PurchaseOrderId IS NULL OR PurchaseOrderId = '00000000-0000-0000-0000-000000000000' OR po.PurchaseOrderId = PurchaseOrderId)
      AND (ItemName IS NULL OR ItemName = '' OR i.ItemName LIKE CONCAT('%', ItemName, '%'))
      AND (SeriesId = 0 OR po.SeriesId = SeriesId) AND (DateFrom < '1900-01-02' OR po.OrderDate >= DateFrom) AND (DateTo < '1900-01-02' OR po.OrderDate < DATE_ADD(DateTo, INTERVAL 1 DAY)) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(po.PlantId, PlantId))
    ORDER BY po.OrderDate DESC, i.ItemName;
END //

DROP PROCEDURE IF EXISTS GetItem_PORegister //
CREATE PROCEDURE GetItem_PORegister(IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT DISTINCT i.PurchaseItemID AS ItemId, i.ItemCode, i.ItemName FROM PurchaseOrderMaster po JOIN PurchaseOrderTrans pi ON pi.PurchaseOrderId = po.PurchaseOrderId
    JOIN PurchaseItemMaster i ON i.PurchaseItemID = pi.PurchaseItemId WHERE po.EntityId = EntityId AND po.IsDeleted = 0 AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(po.PlantId, PlantId)) ORDER BY i.ItemName;
END //

DROP PROCEDURE IF EXISTS GetPONo //
CREATE PROCEDURE GetPONo(IN EntityId INT, IN PlantId VARCHAR(500), IN OrderDateFrom DATETIME, IN OrderDateTo DATETIME)
BEGIN
    SELECT o.PurchaseOrderId, o.PONo, c.CustomerName, DATE_FORMAT(o.OrderDate, '%d %b %Y') AS OrderDate
    FROM PurchaseOrderMaster o LEFT JOIN CustomerMaster c ON c.CustomerId = o.SupplierId
    WHERE o.IsDeleted = 0 AND o.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR o.PlantId IS NULL OR FIND_IN_SET(o.PlantId, PlantId))
      AND (OrderDateFrom < '1900-01-01' OR o.OrderDate >= DATE(OrderDateFrom)) AND (OrderDateTo < '1900-01-01' OR o.OrderDate <= DATE(OrderDateTo))
    ORDER BY o.PONo;
END //

DROP PROCEDURE IF EXISTS GetPurchaseOrderItemDetails //
CREATE PROCEDURE GetPurchaseOrderItemDetails(IN PurchaseOrderId CHAR(36))
BEGIN
    SELECT pi.PurchaseItemId AS ItemId, i.ItemCode, i.ItemName, u.UOM, pi.Qty AS Quantity, pi.Rate
    FROM PurchaseOrderTrans pi JOIN PurchaseItemMaster i ON i.PurchaseItemID = pi.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId WHERE pi.PurchaseOrderId = PurchaseOrderId ORDER BY i.ItemName;
END //

-- PurchaseDataProvider: payables, BOM/BOQ, purchase orders, bill booking. An all-zero GUID,
-- a date before 1900 and an empty string mean "no filter".

DROP PROCEDURE IF EXISTS GetPaymentDetails //
CREATE PROCEDURE GetPaymentDetails(IN PageNumber INT, IN PageSize INT, IN InitialLoad INT, IN PurchaseInvoiceId CHAR(36), IN SupplierId CHAR(36), IN StartDate DATETIME, IN EndDate DATETIME, IN EntityId INT)
BEGIN
    DECLARE lim INT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE off INT DEFAULT IF(PageNumber > 1, (PageNumber - 1) * IF(PageSize > 0, PageSize, 0), 0);
    SELECT a.AccountPaybleId, a.SupplierId, c.CustomerName AS SupplierName, a.PaymentDate, a.PaymentMode, a.ReferenceNo, a.Remarks,
           (SELECT IFNULL(SUM(t.PaidAmount), 0) FROM AccountPayableTrans t WHERE t.AccountPaybleId = a.AccountPaybleId) AS Amount,
           (SELECT GROUP_CONCAT(i.CrntInvoice ORDER BY i.CrntInvoice SEPARATOR ', ') FROM AccountPayableTrans t JOIN PurchaseInvoiceMaster i ON i.PurchaseInvoiceId = t.PurchaseInvoiceId WHERE t.AccountPaybleId = a.AccountPaybleId) AS InvoiceNo
    FROM AccountPayable a LEFT JOIN CustomerMaster c ON c.CustomerId = a.SupplierId
    WHERE a.IsDeleted = 0 AND a.EntityId = EntityId
      AND (SupplierId = '00000000-0000-0000-0000-000000000000' OR a.SupplierId = SupplierId)
      AND (PurchaseInvoiceId = '00000000-0000-0000-0000-000000000000' OR EXISTS (SELECT 1 FROM AccountPayableTrans t WHERE t.AccountPaybleId = a.AccountPaybleId AND t.PurchaseInvoiceId = PurchaseInvoiceId))
      AND (StartDate < '1900-01-01' OR a.PaymentDate >= DATE(StartDate)) AND (EndDate < '1900-01-01' OR a.PaymentDate <= DATE(EndDate))
    ORDER BY a.PaymentDate DESC, a.AccountPaybleId LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetPaymentDetailsTotalRecords //
CREATE PROCEDURE GetPaymentDetailsTotalRecords(IN PurchaseInvoiceId CHAR(36), IN SupplierId CHAR(36), IN StartDate DATETIME, IN EndDate DATETIME, IN EntityId INT)
BEGIN
    SELECT COUNT(*) FROM AccountPayable a
    WHERE a.IsDeleted = 0 AND a.EntityId = EntityId
      AND (SupplierId = '00000000-0000-0000-0000-000000000000' OR a.SupplierId = SupplierId)
      AND (PurchaseInvoiceId = '00000000-0000-0000-0000-000000000000' OR EXISTS (SELECT 1 FROM AccountPayableTrans t WHERE t.AccountPaybleId = a.AccountPaybleId AND t.PurchaseInvoiceId = PurchaseInvoiceId))
      AND (StartDate < '1900-01-01' OR a.PaymentDate >= DATE(StartDate)) AND (EndDate < '1900-01-01' OR a.PaymentDate <= DATE(EndDate));
END //

DROP PROCEDURE IF EXISTS GetSupplierInvoiceNo //
CREATE PROCEDURE GetSupplierInvoiceNo(IN EntityId INT, IN StartDate DATETIME, IN EndDate DATETIME)
BEGIN
    SELECT DISTINCT i.PurchaseInvoiceId, i.CrntInvoice AS InvoiceNo, i.SupplierInvoiceNo
    FROM PurchaseInvoiceMaster i JOIN AccountPayableTrans t ON t.PurchaseInvoiceId = i.PurchaseInvoiceId JOIN AccountPayable a ON a.AccountPaybleId = t.AccountPaybleId AND a.IsDeleted = 0
    WHERE i.IsDeleted = 0 AND i.EntityId = EntityId
      AND (StartDate < '1900-01-01' OR a.PaymentDate >= DATE(StartDate)) AND (EndDate < '1900-01-01' OR a.PaymentDate <= DATE(EndDate))
    ORDER BY i.CrntInvoice;
END //

DROP PROCEDURE IF EXISTS GetPayableInvoiceDetails //
CREATE PROCEDURE GetPayableInvoiceDetails(IN AccountPaybleId CHAR(36))
BEGIN
    SELECT i.PurchaseInvoiceId, i.CrntInvoice AS InvoiceNo, i.InvoiceDate, i.SupplierInvoiceNo, i.SupplierInvoiceDate,
           i.TotalAmountInclTax AS InvoiceAmount, t.PaidAmount
    FROM AccountPayableTrans t JOIN PurchaseInvoiceMaster i ON i.PurchaseInvoiceId = t.PurchaseInvoiceId
    WHERE t.AccountPaybleId = AccountPaybleId ORDER BY i.InvoiceDate, i.CrntInvoice;
END //

DROP PROCEDURE IF EXISTS GetPaymentDetailsDownload //
CREATE PROCEDURE GetPaymentDetailsDownload(IN PurchaseInvoiceId CHAR(36), IN SupplierId CHAR(36), IN StartDate DATETIME, IN EndDate DATETIME, IN EntityId INT)
BEGIN
    SELECT c.CustomerName AS SupplierName, a.PaymentDate, a.PaymentMode, a.ReferenceNo, i.CrntInvoice AS InvoiceNo, i.InvoiceDate,
           i.TotalAmountInclTax AS InvoiceAmount, t.PaidAmount, a.Remarks
    FROM AccountPayable a JOIN AccountPayableTrans t ON t.AccountPaybleId = a.AccountPaybleId
    JOIN PurchaseInvoiceMaster i ON i.PurchaseInvoiceId = t.PurchaseInvoiceId LEFT JOIN CustomerMaster c ON c.CustomerId = a.SupplierId
    WHERE a.IsDeleted = 0 AND a.EntityId = EntityId
      AND (SupplierId = '00000000-0000-0000-0000-000000000000' OR a.SupplierId = SupplierId)
      AND (PurchaseInvoiceId = '00000000-0000-0000-0000-000000000000' OR t.PurchaseInvoiceId = PurchaseInvoiceId)
      AND (StartDate < '1900-01-01' OR a.PaymentDate >= DATE(StartDate)) AND (EndDate < '1900-01-01' OR a.PaymentDate <= DATE(EndDate))
    ORDER BY a.PaymentDate, c.CustomerName, i.CrntInvoice;
END //

DROP PROCEDURE IF EXISTS DeletePaymentReceipt //
CREATE PROCEDURE DeletePaymentReceipt(IN AccountPaybleId CHAR(36))
BEGIN
    UPDATE AccountPayable a SET a.IsDeleted = 1 WHERE a.AccountPaybleId = AccountPaybleId AND a.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS GetBomCode //
CREATE PROCEDURE GetBomCode(IN EntityId INT, IN PurchaseItemId CHAR(36), IN PageType VARCHAR(20))
BEGIN
    SELECT b.BOQId, b.BomCode, b.BomName FROM BOQMaster b
    WHERE b.IsDeleted = 0 AND b.EntityId = EntityId AND b.PageType = IFNULL(PageType, 'BOM')
      AND (PurchaseItemId = '00000000-0000-0000-0000-000000000000' OR b.PurchaseItemId = PurchaseItemId)
    ORDER BY b.BomCode;
END //

DROP PROCEDURE IF EXISTS GetAllBOQItems //
CREATE PROCEDURE GetAllBOQItems(IN EntityId INT, IN CastingId CHAR(36), IN MetalId BIGINT)
BEGIN
    SELECT b.BOQId, t.PurchaseItemId, p.ItemCode, p.ItemName, t.Qty, u.UOM, p.Rate
    FROM BOQMaster b JOIN BOQTrans t ON t.BOQId = b.BOQId JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = t.UOMId
    WHERE b.IsDeleted = 0 AND b.IsBlock = 0 AND b.EntityId = EntityId
      AND (CastingId = '00000000-0000-0000-0000-000000000000' OR b.CastingId = CastingId) AND (MetalId = 0 OR b.MetalId = MetalId)
    ORDER BY p.ItemName;
END //

DROP PROCEDURE IF EXISTS GetBOQDetails //
CREATE PROCEDURE GetBOQDetails(IN PageNumber INT, IN PageSize INT, IN InitialLoad INT, IN CastingId CHAR(36), IN PurchaseItemId CHAR(36), IN CastingName VARCHAR(200), IN MetalId BIGINT,
    IN EntityId INT, IN IsForPouring INT, IN BomName VARCHAR(200), IN BomCode VARCHAR(100), IN `All` TINYINT(1), IN Block TINYINT(1), IN PlantString VARCHAR(500), IN PageType VARCHAR(20), IN OtherName VARCHAR(200))
BEGIN
    DECLARE lim INT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE off INT DEFAULT IF(PageNumber > 1, (PageNumber - 1) * IF(PageSize > 0, PageSize, 0), 0);
    SELECT b.BOQId, b.CastingId, cm.CastingCode, cm.CastingName, b.MetalId, mm.MetalName, b.BomName, b.BomCode, b.PurchaseItemId AS BOMItemId,
           bi.ItemName AS BOMItemName, b.OtherName, b.IsBlock, t.PurchaseItemId, p.ItemCode, p.ItemName, t.Qty, u.UOM
    FROM BOQMaster b JOIN BOQTrans t ON t.BOQId = b.BOQId JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId
    LEFT JOIN UOMMaster u ON u.UOMId = t.UOMId LEFT JOIN CastingMaster cm ON cm.CastingId = b.CastingId
    LEFT JOIN MetalMaster mm ON mm.MetalId = b.MetalId LEFT JOIN PurchaseItemMaster bi ON bi.PurchaseItemID = b.PurchaseItemId
    WHERE b.IsDeleted = 0 AND b.EntityId = EntityId AND b.PageType = IFNULL(PageType, 'BOQ')
      AND (CastingId = '00000000-0000-0000-0000-000000000000' OR b.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (PurchaseItemId = '00000000-0000-0000-0000-000000000000' OR t.PurchaseItemId = PurchaseItemId OR b.PurchaseItemId = PurchaseItemId)
      AND (MetalId = 0 OR b.MetalId = MetalId) AND (IFNULL(BomName, '') = '' OR b.BomName = BomName) AND (IFNULL(BomCode, '') = '' OR b.BomCode = BomCode)
      AND (IFNULL(OtherName, '') = '' OR b.OtherName LIKE CONCAT('%', OtherName, '%')) AND (`All` = 1 OR b.IsBlock = Block)
    ORDER BY cm.CastingName, b.BomName, p.ItemName LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetBOQDetailsTotalRecords //
CREATE PROCEDURE GetBOQDetailsTotalRecords(IN CastingId CHAR(36), IN PurchaseItemId CHAR(36), IN CastingName VARCHAR(200), IN MetalId BIGINT, IN EntityId INT, IN IsForPouring INT,
    IN BomName VARCHAR(200), IN BomCode VARCHAR(100), IN `All` TINYINT(1), IN Block TINYINT(1), IN PlantString VARCHAR(500), IN PageType VARCHAR(20), IN OtherName VARCHAR(200))
BEGIN
    SELECT COUNT(*) FROM BOQMaster b JOIN BOQTrans t ON t.BOQId = b.BOQId LEFT JOIN CastingMaster cm ON cm.CastingId = b.CastingId
    WHERE b.IsDeleted = 0 AND b.EntityId = EntityId AND b.PageType = IFNULL(PageType, 'BOQ')
      AND (CastingId = '00000000-0000-0000-0000-000000000000' OR b.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (PurchaseItemId = '00000000-0000-0000-0000-000000000000' OR t.PurchaseItemId = PurchaseItemId OR b.PurchaseItemId = PurchaseItemId)
      AND (MetalId = 0 OR b.MetalId = MetalId) AND (IFNULL(BomName, '') = '' OR b.BomName = BomName) AND (IFNULL(BomCode, '') = '' OR b.BomCode = BomCode)
      AND (IFNULL(OtherName, '') = '' OR b.OtherName LIKE CONCAT('%', OtherName, '%')) AND (`All` = 1 OR b.IsBlock = Block);
END //

DROP PROCEDURE IF EXISTS GetBOQDetailsDownload //
CREATE PROCEDURE GetBOQDetailsDownload(IN CastingId CHAR(36), IN PurchaseItemId CHAR(36), IN CastingName VARCHAR(200), IN MetalId BIGINT, IN EntityId INT, IN IsForPouring INT,
    IN BomName VARCHAR(200), IN BomCode VARCHAR(100), IN `All` TINYINT(1), IN Block TINYINT(1), IN PlantString VARCHAR(500), IN PageType VARCHAR(20), IN OtherName VARCHAR(200))
BEGIN
    CALL GetBOQDetails(0, 0, 0, CastingId, PurchaseItemId, CastingName, MetalId, EntityId, IsForPouring, BomName, BomCode, `All`, Block, PlantString, PageType, OtherName);
END //

DROP PROCEDURE IF EXISTS IsDeleteBOM //
CREATE PROCEDURE IsDeleteBOM(IN BOQId CHAR(36))
BEGIN
    -- A BOM may be deleted while its item is no component of another live BOM.
    SELECT IF(EXISTS (SELECT 1 FROM BOQMaster b JOIN BOQTrans t ON t.PurchaseItemId = b.PurchaseItemId JOIN BOQMaster o ON o.BOQId = t.BOQId AND o.IsDeleted = 0 AND o.BOQId <> b.BOQId
                      WHERE b.BOQId = BOQId), 0, 1);
END //

DROP PROCEDURE IF EXISTS DeleteBOM //
CREATE PROCEDURE DeleteBOM(IN BOQId CHAR(36), IN IsDeleted INT, IN DeletedBy BIGINT, IN IsAssembly TINYINT(1))
BEGIN
    UPDATE BOQMaster b SET b.IsDeleted = IsDeleted, b.DeletedBy = DeletedBy WHERE b.BOQId = BOQId AND b.IsAssembly = IsAssembly;
END //

DROP PROCEDURE IF EXISTS GetPurchaseOrderRegisterList //
CREATE PROCEDURE GetPurchaseOrderRegisterList(IN PurchaseItemId CHAR(36), IN CustomerId CHAR(36), IN CustomerOrderNo VARCHAR(50), IN PurchaseOrderId CHAR(36), IN ItemName VARCHAR(300),
    IN DateFrom DATETIME, IN DateTo DATETIME, IN SeriesId BIGINT, IN PageNumber BIGINT, IN PageSize BIGINT, IN InitialLoad INT, IN ShowAll TINYINT(1), IN OrderStatus TINYINT(1),
    IN CancelStatus TINYINT(1), IN UserId BIGINT, IN EntityId BIGINT, IN PlantId VARCHAR(500), IN APP INT, IN PageCon_ApproveLevel INT)
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE off BIGINT DEFAULT IF(PageNumber > 1, (PageNumber - 1) * IF(PageSize > 0, PageSize, 0), 0);
    -- Admins, and users allowed to edit a purchase order menu, may act on the orders.
    DECLARE access INT DEFAULT IF(EXISTS (SELECT 1 FROM UserMaster u WHERE u.UserId = UserId AND u.UserType = 1)
        OR EXISTS (SELECT 1 FROM UserMenuAccess a JOIN MenuMaster mm ON mm.MenuId = a.MenuId WHERE a.UserId = UserId AND a.CanEdit = 1 AND mm.Name LIKE '%Purchase Order%'), 1, 0);
    SELECT o.PurchaseOrderId, c.CustomerName, o.PONo, DATE_FORMAT(o.OrderDate, '%d %b %Y') AS OrderDate, CAST(o.IsApprove AS SIGNED) AS IsApprove,
           CAST(o.IsDisapprove AS SIGNED) AS IsDisapprove, CAST(o.IsApproveFinal AS SIGNED) AS IsApproveFinal,
           CAST(o.DisapproveUserId AS SIGNED) AS DisapproveUserId, o.Reason AS reason,
           CAST((SELECT IFNULL(SUM(t.Qty * t.Rate), 0) FROM PurchaseOrderTrans t WHERE t.PurchaseOrderId = o.PurchaseOrderId) AS CHAR) AS TotalAmount,
           access AS AccessRight, CAST(o.IsApprove AS SIGNED) AS AppCon_IsApprove, PageCon_ApproveLevel AS pageCon_ApproveLevel, access AS IsAccessRights, o.CurrencySymbol
    FROM PurchaseOrderMaster o LEFT JOIN CustomerMaster c ON c.CustomerId = o.SupplierId
    WHERE o.IsDeleted = 0 AND o.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR o.PlantId IS NULL OR FIND_IN_SET(o.PlantId, PlantId))
      AND (CustomerId = '00000000-0000-0000-0000-000000000000' OR o.SupplierId = CustomerId)
      AND (PurchaseOrderId = '00000000-0000-0000-0000-000000000000' OR o.PurchaseOrderId = PurchaseOrderId)
      AND (IFNULL(CustomerOrderNo, '') = '' OR o.PONo = CustomerOrderNo) AND (SeriesId = 0 OR o.SeriesId = SeriesId)
      AND (DateFrom IS NULL OR o.OrderDate >= DATE(DateFrom)) AND (DateTo IS NULL OR o.OrderDate <= DATE(DateTo))
      AND (PurchaseItemId = '00000000-0000-0000-0000-000000000000' OR EXISTS (SELECT 1 FROM PurchaseOrderTrans t WHERE t.PurchaseOrderId = o.PurchaseOrderId AND t.PurchaseItemId = PurchaseItemId))
      AND (IFNULL(ItemName, '') = '' OR EXISTS (SELECT 1 FROM PurchaseOrderTrans t JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId WHERE t.PurchaseOrderId = o.PurchaseOrderId AND p.ItemName LIKE CONCAT('%', ItemName, '%')))
      AND (ShowAll = 1 OR (o.IsClosed = OrderStatus AND o.IsCancel = CancelStatus))
      AND (APP = 0 OR (o.IsApproveFinal = 0 AND o.IsDisapprove = 0))
    ORDER BY o.OrderDate DESC, o.PONo DESC LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetPurchaseOrderItemList //
CREATE PROCEDURE GetPurchaseOrderItemList(IN PurchaseOrderId CHAR(36))
BEGIN
    SELECT p.ItemName, CAST(t.Qty AS CHAR) AS POQty,
           CAST(t.Qty - (SELECT IFNULL(SUM(g.Qty), 0) FROM GRNItem g JOIN GRN gr ON gr.GRNId = g.GRNId AND gr.IsDeleted = 0 WHERE g.PurchaseOrderTransId = t.PurchaseOrderTransId) AS CHAR) AS PendingQty,
           CAST(t.Rate AS CHAR) AS Rates, CAST(ROUND(t.Qty * t.Rate, 2) AS CHAR) AS Amount
    FROM PurchaseOrderTrans t JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId
    WHERE t.PurchaseOrderId = PurchaseOrderId ORDER BY p.ItemName;
END //

DROP PROCEDURE IF EXISTS ApprovePurchaseOrder //
CREATE PROCEDURE ApprovePurchaseOrder(IN PurchaseOrderId CHAR(36), IN UserType VARCHAR(50), IN PageCon_ApproveLevel INT, IN UserId BIGINT)
BEGIN
    -- Each approval raises the order one level; the last configured level makes it final
    -- (assignments run left to right, so IsApproveFinal reads the raised level).
    UPDATE PurchaseOrderMaster o SET o.ApproveLevel = o.ApproveLevel + 1, o.IsApprove = 1, o.ApproveBy = UserId,
           o.IsApproveFinal = IF(o.ApproveLevel >= GREATEST(PageCon_ApproveLevel, 1), 1, 0), o.IsDisapprove = 0, o.DisapproveUserId = 0, o.Reason = NULL
    WHERE o.PurchaseOrderId = PurchaseOrderId AND o.IsDeleted = 0 AND o.IsApproveFinal = 0;
END //

DROP PROCEDURE IF EXISTS DisapprovePurchaseOrder //
CREATE PROCEDURE DisapprovePurchaseOrder(IN PurchaseOrderId CHAR(36), IN UserId BIGINT, IN Reason VARCHAR(500), IN PageCon_ApproveLevel INT)
BEGIN
    UPDATE PurchaseOrderMaster o SET o.IsDisapprove = 1, o.DisapproveUserId = UserId, o.Reason = Reason, o.IsApprove = 0, o.IsApproveFinal = 0, o.ApproveLevel = 0
    WHERE o.PurchaseOrderId = PurchaseOrderId AND o.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS BulkInsertPurchaseOrder //
CREATE PROCEDURE BulkInsertPurchaseOrder(IN PurchaseOrders LONGTEXT, IN CreatedBy BIGINT)
BEGIN
    -- One order per (EntityId, PONo), one GRN per (EntityId, GRNNo); each row adds an order line and its inward.
    -- An order and a GRN take the plant of their voucher series; the importing user (CreatedBy) is the orders' creator.
    DECLARE EXIT HANDLER FOR SQLEXCEPTION
    BEGIN
        GET DIAGNOSTICS CONDITION 1 @m4_error = MESSAGE_TEXT;
        ROLLBACK;
        SELECT 0 AS IsSuccess, @m4_error AS ErrorMessage;
    END;
    START TRANSACTION;
    CREATE TEMPORARY TABLE IF NOT EXISTS m4_po_rows (RowNo INT, EntityId INT, SupplierId CHAR(36), SupplierAddress VARCHAR(500), POSeriesId INT, PONo VARCHAR(50), PODate DATE,
        PurchaseItemId CHAR(36), UOMId CHAR(36), Rate DECIMAL(18,4), GRNSeriesId INT, GRNNo VARCHAR(50), GRNDate DATE, ChallanNo VARCHAR(50), ChallanDate DATE,
        InvoiceNo VARCHAR(50), InvoiceDate DATE, VehicleNo VARCHAR(50), InwardQty DECIMAL(18,3), PurchaseOrderTransId CHAR(36));
    DELETE FROM m4_po_rows;
    INSERT INTO m4_po_rows
    SELECT j.RowNo, j.EntityId, j.SupplierId, j.SupplierAddress, j.POSeriesId, j.PONo, DATE(j.PODate), j.PurchaseItemId, j.UOMId, j.Rate, j.GRNSeriesId, j.GRNNo, DATE(j.GRNDate),
           j.ChallanNo, DATE(j.ChallanDate), j.InvoiceNo, DATE(j.InvoiceDate), j.VehicleNo, j.InwardQty, UUID()
    FROM JSON_TABLE(PurchaseOrders, '$[*]' COLUMNS (RowNo FOR ORDINALITY, EntityId INT PATH '$.EntityId', SupplierId CHAR(36) PATH '$.SupplierId', SupplierAddress VARCHAR(500) PATH '$.SupplierAddress',
        POSeriesId INT PATH '$.POSeriesId', PONo VARCHAR(50) PATH '$.PONo', PODate VARCHAR(40) PATH '$.PODate', PurchaseItemId CHAR(36) PATH '$.PurchaseItemId', UOMId CHAR(36) PATH '$.UOMId',
        Rate DECIMAL(18,4) PATH '$.Rate', GRNSeriesId INT PATH '$.GRNSeriesId', GRNNo VARCHAR(50) PATH '$.GRNNo', GRNDate VARCHAR(40) PATH '$.GRNDate', ChallanNo VARCHAR(50) PATH '$.ChallanNo',
        ChallanDate VARCHAR(40) PATH '$.ChallanDate', InvoiceNo VARCHAR(50) PATH '$.InvoiceNo', InvoiceDate VARCHAR(40) PATH '$.InvoiceDate', VehicleNo VARCHAR(50) PATH '$.VehicleNo',
        InwardQty DECIMAL(18,3) PATH '$.InwardQty')) j;
    INSERT INTO PurchaseOrderMaster (PurchaseOrderId, EntityId, PlantId, SeriesId, PONo, OrderDate, SupplierId, SupplierAddress, IsApprove, IsApproveFinal, CreatedBy)
    SELECT UUID(), r.EntityId, (SELECT s.PlantId FROM InvoiceSeriesMaster s WHERE s.SeriesId = MIN(r.POSeriesId)), MIN(r.POSeriesId), r.PONo, MIN(r.PODate), MIN(r.SupplierId), MIN(r.SupplierAddress), 1, 1, CreatedBy FROM m4_po_rows r
    WHERE NOT EXISTS (SELECT 1 FROM PurchaseOrderMaster o WHERE o.EntityId = r.EntityId AND o.PONo = r.PONo AND o.IsDeleted = 0)
    GROUP BY r.EntityId, r.PONo;
    INSERT INTO PurchaseOrderTrans (PurchaseOrderTransId, PurchaseOrderId, PurchaseItemId, UOMId, Qty, Rate)
    SELECT r.PurchaseOrderTransId, o.PurchaseOrderId, r.PurchaseItemId, r.UOMId, r.InwardQty, r.Rate FROM m4_po_rows r
    JOIN PurchaseOrderMaster o ON o.EntityId = r.EntityId AND o.PONo = r.PONo AND o.IsDeleted = 0;
    INSERT INTO GRN (GRNNo, GRNDate, SupplierId, EntityId, PlantId, SeriesId, PurchaseOrderId, ChallanNo, ChallanDate, InvoiceNo, InvoiceDate, VehicleNo)
    SELECT r.GRNNo, MIN(r.GRNDate), MIN(r.SupplierId), r.EntityId, (SELECT s.PlantId FROM InvoiceSeriesMaster s WHERE s.SeriesId = MIN(r.GRNSeriesId)), MIN(r.GRNSeriesId), MIN(o.PurchaseOrderId), MIN(r.ChallanNo), MIN(r.ChallanDate), MIN(r.InvoiceNo), MIN(r.InvoiceDate), MIN(r.VehicleNo)
    FROM m4_po_rows r JOIN PurchaseOrderMaster o ON o.EntityId = r.EntityId AND o.PONo = r.PONo AND o.IsDeleted = 0
    WHERE NOT EXISTS (SELECT 1 FROM GRN g WHERE g.EntityId = r.EntityId AND g.GRNNo = r.GRNNo AND g.IsDeleted = 0)
    GROUP BY r.EntityId, r.GRNNo;
    INSERT INTO GRNItem (GRNId, PurchaseItemId, Qty, Rate, PurchaseOrderTransId)
    SELECT g.GRNId, r.PurchaseItemId, r.InwardQty, r.Rate, r.PurchaseOrderTransId FROM m4_po_rows r JOIN GRN g ON g.EntityId = r.EntityId AND g.GRNNo = r.GRNNo AND g.IsDeleted = 0;
    -- Each received line is a batch (numbered as its GRN) of the stock the stores reports read.
    INSERT INTO ItemBatchStock (RawBatchNo, PurchaseItemId, EntityId, PlantId, BatchStock)
    SELECT r.GRNNo, r.PurchaseItemId, r.EntityId, IFNULL(g.PlantId, 0), r.InwardQty FROM m4_po_rows r JOIN GRN g ON g.EntityId = r.EntityId AND g.GRNNo = r.GRNNo AND g.IsDeleted = 0;
    COMMIT;
    SELECT 1 AS IsSuccess, '' AS ErrorMessage;
END //

DROP PROCEDURE IF EXISTS GetOASrNumber //
CREATE PROCEDURE GetOASrNumber(IN EntityId INT, IN PlantId VARCHAR(500), IN DateFrom DATETIME, IN DateTo DATETIME)
BEGIN
    -- Reference documents (order acceptance numbers) that indents of the period were raised against.
    SELECT DISTINCT m.ReferenceDocNo AS OASrNo FROM PurchaseIndentMaster m
    WHERE m.IsDeleted = 0 AND m.EntityId = EntityId AND IFNULL(m.ReferenceDocNo, '') <> '' AND (IFNULL(PlantId, '') = '' OR m.PlantId IS NULL OR FIND_IN_SET(m.PlantId, PlantId))
      AND (DateFrom < '1900-01-01' OR m.IndentDate >= DATE(DateFrom)) AND (DateTo < '1900-01-01' OR m.IndentDate <= DATE(DateTo))
    ORDER BY m.ReferenceDocNo;
END //

DROP PROCEDURE IF EXISTS GetPendingInvoice //
CREATE PROCEDURE GetPendingInvoice(IN SupplierId CHAR(36), IN ItemId CHAR(36), IN ItemName VARCHAR(300), IN PurchaseOrderId CHAR(36), IN CastingId CHAR(36), IN CastingName VARCHAR(200),
    IN GroupId CHAR(36), IN SubGroupId CHAR(36), IN TypeId CHAR(36), IN InwardDateFrom DATETIME, IN InwardDateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    -- Inward lines that no live purchase invoice has booked yet.
    SELECT g.GRNNo, g.GRNDate, c.CustomerName AS SupplierName, o.PONo, p.ItemCode, p.ItemName, gi.Qty AS InwardQty, gi.Rate, ROUND(gi.Qty * gi.Rate, 2) AS Amount
    FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId JOIN PurchaseItemMaster p ON p.PurchaseItemID = gi.PurchaseItemId
    LEFT JOIN CustomerMaster c ON c.CustomerId = g.SupplierId LEFT JOIN PurchaseOrderMaster o ON o.PurchaseOrderId = g.PurchaseOrderId
    WHERE g.IsDeleted = 0 AND g.EntityId = EntityId
      AND NOT EXISTS (SELECT 1 FROM PurchaseInvoiceTrans it JOIN PurchaseInvoiceMaster im ON im.PurchaseInvoiceId = it.PurchaseInvoiceId AND im.IsDeleted = 0 WHERE it.GRNItemId = gi.GRNItemId)
      AND (SupplierId = '00000000-0000-0000-0000-000000000000' OR g.SupplierId = SupplierId)
      AND (ItemId = '00000000-0000-0000-0000-000000000000' OR gi.PurchaseItemId = ItemId) AND (IFNULL(ItemName, '') = '' OR p.ItemName LIKE CONCAT('%', ItemName, '%'))
      AND (PurchaseOrderId = '00000000-0000-0000-0000-000000000000' OR g.PurchaseOrderId = PurchaseOrderId)
      AND (GroupId = '00000000-0000-0000-0000-000000000000' OR p.PurchaseItemGroupId = GroupId)
      AND (SubGroupId = '00000000-0000-0000-0000-000000000000' OR p.PurchaseItemCategoryId = SubGroupId)
      AND (TypeId = '00000000-0000-0000-0000-000000000000' OR p.PurchaseItemTypeId = TypeId)
      AND (InwardDateFrom < '1900-01-01' OR g.GRNDate >= DATE(InwardDateFrom)) AND (InwardDateTo < '1900-01-01' OR g.GRNDate <= DATE(InwardDateTo))
    ORDER BY g.GRNDate, g.GRNNo;
END //

DROP PROCEDURE IF EXISTS GetPONoFilter //
CREATE PROCEDURE GetPONoFilter(IN EntityId INT, IN PlantId VARCHAR(500), IN PONo VARCHAR(50), IN InwardId CHAR(36), IN PurchaseOrderId CHAR(36), IN DateFrom DATETIME, IN DateTo DATETIME,
    IN SupplierId CHAR(36), IN PurchaseItemId CHAR(36), IN CustomerId CHAR(36), IN PurchaseItemGroupId CHAR(36), IN PurchaseItemSubGroupId CHAR(36), IN PurchaseItemTypeId CHAR(36),
    IN StartDate DATETIME, IN EndDate DATETIME, IN IsPendingInward TINYINT(1), IN StoreSummary INT, IN OrderDateFrom DATETIME, IN OrderDateTo DATETIME, IN ItemId CHAR(36),
    IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN SeriesId INT, IN ItemName VARCHAR(300), IN ReportType VARCHAR(50))
BEGIN
    SELECT DISTINCT o.PurchaseOrderId, o.PONo FROM PurchaseOrderMaster o
    LEFT JOIN PurchaseOrderTrans t ON t.PurchaseOrderId = o.PurchaseOrderId LEFT JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId
    WHERE o.IsDeleted = 0 AND o.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR o.PlantId IS NULL OR FIND_IN_SET(o.PlantId, PlantId))
      AND (IFNULL(PONo, '') = '' OR o.PONo LIKE CONCAT('%', PONo, '%'))
      AND (PurchaseOrderId = '00000000-0000-0000-0000-000000000000' OR o.PurchaseOrderId = PurchaseOrderId)
      AND (SupplierId = '00000000-0000-0000-0000-000000000000' OR o.SupplierId = SupplierId)
      AND (CustomerId = '00000000-0000-0000-0000-000000000000' OR o.SupplierId = CustomerId)
      AND (PurchaseItemId = '00000000-0000-0000-0000-000000000000' OR t.PurchaseItemId = PurchaseItemId)
      AND (ItemId = '00000000-0000-0000-0000-000000000000' OR t.PurchaseItemId = ItemId)
      AND (IFNULL(ItemName, '') = '' OR p.ItemName LIKE CONCAT('%', ItemName, '%'))
      AND (PurchaseItemGroupId = '00000000-0000-0000-0000-000000000000' OR p.PurchaseItemGroupId = PurchaseItemGroupId)
      AND (PurchaseItemSubGroupId = '00000000-0000-0000-0000-000000000000' OR p.PurchaseItemCategoryId = PurchaseItemSubGroupId)
      AND (PurchaseItemTypeId = '00000000-0000-0000-0000-000000000000' OR p.PurchaseItemTypeId = PurchaseItemTypeId)
      AND (CastingId = '00000000-0000-0000-0000-000000000000' OR o.CastingId = CastingId) AND (SeriesId = 0 OR o.SeriesId = SeriesId)
      AND (DateFrom < '1900-01-01' OR o.OrderDate >= DATE(DateFrom)) AND (DateTo < '1900-01-01' OR o.OrderDate <= DATE(DateTo))
      AND (StartDate < '1900-01-01' OR o.OrderDate >= DATE(StartDate)) AND (EndDate < '1900-01-01' OR o.OrderDate <= DATE(EndDate))
      AND (OrderDateFrom < '1900-01-01' OR o.OrderDate >= DATE(OrderDateFrom)) AND (OrderDateTo < '1900-01-01' OR o.OrderDate <= DATE(OrderDateTo))
      AND (IsPendingInward = 0 OR t.Qty > (SELECT IFNULL(SUM(g.Qty), 0) FROM GRNItem g WHERE g.PurchaseOrderTransId = t.PurchaseOrderTransId))
    ORDER BY o.PONo;
END //

DROP PROCEDURE IF EXISTS PurchaseAmountTrendMoMChart //
CREATE PROCEDURE PurchaseAmountTrendMoMChart(IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT YEAR(i.InvoiceDate) AS StartYear, DATE_FORMAT(i.InvoiceDate, '%b') AS InvoiceMonth, MONTH(i.InvoiceDate) AS MonthNo, SUM(i.TotalAmountInclTax) AS PurchaseAmount
    FROM PurchaseInvoiceMaster i
    WHERE i.IsDeleted = 0 AND i.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR i.PlantId IS NULL OR FIND_IN_SET(i.PlantId, PlantId))
      AND i.InvoiceDate >= DATE_SUB(DATE_FORMAT(CURDATE(), '%Y-%m-01'), INTERVAL 11 MONTH)
    GROUP BY YEAR(i.InvoiceDate), MONTH(i.InvoiceDate), DATE_FORMAT(i.InvoiceDate, '%b') ORDER BY StartYear, MonthNo;
END //

DROP PROCEDURE IF EXISTS GetPurchaseAmountTrendChartDrillThrough //
CREATE PROCEDURE GetPurchaseAmountTrendChartDrillThrough(IN StartYear INT, IN InvoiceMonth VARCHAR(20), IN EntityId INT, IN PlantIdString VARCHAR(500))
BEGIN
    SELECT c.CustomerName AS SupplierName, i.CrntInvoice AS InvoiceNo, i.InvoiceDate, i.SupplierInvoiceNo, i.TotalAmountInclTax AS Amount
    FROM PurchaseInvoiceMaster i LEFT JOIN CustomerMaster c ON c.CustomerId = i.SupplierId
    WHERE i.IsDeleted = 0 AND i.EntityId = EntityId AND YEAR(i.InvoiceDate) = StartYear AND DATE_FORMAT(i.InvoiceDate, '%b') = LEFT(InvoiceMonth, 3)
      AND (IFNULL(PlantIdString, '') = '' OR i.PlantId IS NULL OR FIND_IN_SET(i.PlantId, PlantIdString))
    ORDER BY i.InvoiceDate, i.CrntInvoice;
END //

DROP PROCEDURE IF EXISTS GetRateContractBOMItems //
CREATE PROCEDURE GetRateContractBOMItems(IN EntityId INT, IN CastingId CHAR(36), IN SupplierId CHAR(36))
BEGIN
    -- BOM items of the casting with the rate of the supplier's latest rate-contract order.
    SELECT t.PurchaseItemId, p.ItemCode, p.ItemName, t.Qty, u.UOM,
           (SELECT ot.Rate FROM PurchaseOrderTrans ot JOIN PurchaseOrderMaster o ON o.PurchaseOrderId = ot.PurchaseOrderId
            WHERE o.IsDeleted = 0 AND o.IsRateContract = 1 AND ot.PurchaseItemId = t.PurchaseItemId
              AND (SupplierId = '00000000-0000-0000-0000-000000000000' OR o.SupplierId = SupplierId)
            ORDER BY o.OrderDate DESC LIMIT 1) AS Rate
    FROM BOQMaster b JOIN BOQTrans t ON t.BOQId = b.BOQId JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = t.UOMId
    WHERE b.IsDeleted = 0 AND b.EntityId = EntityId AND (CastingId = '00000000-0000-0000-0000-000000000000' OR b.CastingId = CastingId)
    ORDER BY p.ItemName;
END //

DROP PROCEDURE IF EXISTS GetInvoiceBooking //
CREATE PROCEDURE GetInvoiceBooking(IN StartDate DATETIME, IN EndDate DATETIME, IN PlantString VARCHAR(500), IN CustomerId CHAR(36), IN EntityId INT, IN Type VARCHAR(50))
BEGIN
    -- Filter lists of the bill booking register: castings and supplier invoice numbers of the booked invoices.
    SELECT DISTINCT i.PurchaseInvoiceId, i.CrntInvoice, i.SupplierInvoiceNo, cm.CastingId, cm.CastingCode, cm.CastingName
    FROM PurchaseInvoiceMaster i LEFT JOIN PurchaseInvoiceTrans t ON t.PurchaseInvoiceId = i.PurchaseInvoiceId LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId
    WHERE i.IsDeleted = 0 AND i.EntityId = EntityId AND (IFNULL(Type, '') = '' OR i.Type = Type)
      AND (CustomerId = '00000000-0000-0000-0000-000000000000' OR i.SupplierId = CustomerId)
      AND (IFNULL(PlantString, '') = '' OR i.PlantId IS NULL OR FIND_IN_SET(i.PlantId, PlantString))
      AND (StartDate < '1900-01-01' OR i.InvoiceDate >= DATE(StartDate)) AND (EndDate < '1900-01-01' OR i.InvoiceDate <= DATE(EndDate))
    ORDER BY i.CrntInvoice;
END //

DROP PROCEDURE IF EXISTS GetPurchaseInvoiceRegister //
CREATE PROCEDURE GetPurchaseInvoiceRegister(IN PageNumber INT, IN PageSize INT, IN InitialLoad INT, IN SupplierId CHAR(36), IN PurchaseItemId CHAR(36), IN PurchaseInvoiceId CHAR(36),
    IN ItemName VARCHAR(300), IN SeriesId INT, IN StartDate DATETIME, IN EndDate DATETIME, IN EntityId INT, IN PlantId VARCHAR(500), IN PoId CHAR(36))
BEGIN
    DECLARE lim INT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE off INT DEFAULT IF(PageNumber > 1, (PageNumber - 1) * IF(PageSize > 0, PageSize, 0), 0);
    SELECT i.PurchaseInvoiceId, i.EntryNo, i.CrntInvoice, i.InvoiceDate, c.CustomerName, i.SupplierInvoiceNo, i.SupplierInvoiceDate, o.PONo,
           i.TotalAmountExTax, i.TotalAmountInclTax, i.TotalWeight, i.PaymentAmount
    FROM PurchaseInvoiceMaster i LEFT JOIN CustomerMaster c ON c.CustomerId = i.SupplierId LEFT JOIN PurchaseOrderMaster o ON o.PurchaseOrderId = i.PurchaseOrderId
    WHERE i.IsDeleted = 0 AND i.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR i.PlantId IS NULL OR FIND_IN_SET(i.PlantId, PlantId))
      AND (SupplierId = '00000000-0000-0000-0000-000000000000' OR i.SupplierId = SupplierId)
      AND (PurchaseInvoiceId = '00000000-0000-0000-0000-000000000000' OR i.PurchaseInvoiceId = PurchaseInvoiceId)
      AND (PoId = '00000000-0000-0000-0000-000000000000' OR i.PurchaseOrderId = PoId) AND (SeriesId = 0 OR i.SeriesId = SeriesId)
      AND (PurchaseItemId = '00000000-0000-0000-0000-000000000000' OR EXISTS (SELECT 1 FROM PurchaseInvoiceTrans t WHERE t.PurchaseInvoiceId = i.PurchaseInvoiceId AND t.PurchaseItemId = PurchaseItemId))
      AND (IFNULL(ItemName, '') = '' OR EXISTS (SELECT 1 FROM PurchaseInvoiceTrans t JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId WHERE t.PurchaseInvoiceId = i.PurchaseInvoiceId AND p.ItemName LIKE CONCAT('%', ItemName, '%')))
      AND (StartDate < '1900-01-01' OR i.InvoiceDate >= DATE(StartDate)) AND (EndDate < '1900-01-01' OR i.InvoiceDate <= DATE(EndDate))
    ORDER BY i.InvoiceDate DESC, i.CrntInvoice DESC LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetPurchaseInvoiceRegisterTotalRecords //
CREATE PROCEDURE GetPurchaseInvoiceRegisterTotalRecords(IN SupplierId CHAR(36), IN PurchaseItemId CHAR(36), IN PurchaseInvoiceId CHAR(36), IN ItemName VARCHAR(300), IN SeriesId INT,
    IN StartDate DATETIME, IN EndDate DATETIME, IN EntityId INT, IN PlantId VARCHAR(500), IN PoId CHAR(36))
BEGIN
    SELECT COUNT(*) FROM PurchaseInvoiceMaster i
    WHERE i.IsDeleted = 0 AND i.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR i.PlantId IS NULL OR FIND_IN_SET(i.PlantId, PlantId))
      AND (SupplierId = '00000000-0000-0000-0000-000000000000' OR i.SupplierId = SupplierId)
      AND (PurchaseInvoiceId = '00000000-0000-0000-0000-000000000000' OR i.PurchaseInvoiceId = PurchaseInvoiceId)
      AND (PoId = '00000000-0000-0000-0000-000000000000' OR i.PurchaseOrderId = PoId) AND (SeriesId = 0 OR i.SeriesId = SeriesId)
      AND (PurchaseItemId = '00000000-0000-0000-0000-000000000000' OR EXISTS (SELECT 1 FROM PurchaseInvoiceTrans t WHERE t.PurchaseInvoiceId = i.PurchaseInvoiceId AND t.PurchaseItemId = PurchaseItemId))
      AND (IFNULL(ItemName, '') = '' OR EXISTS (SELECT 1 FROM PurchaseInvoiceTrans t JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId WHERE t.PurchaseInvoiceId = i.PurchaseInvoiceId AND p.ItemName LIKE CONCAT('%', ItemName, '%')))
      AND (StartDate < '1900-01-01' OR i.InvoiceDate >= DATE(StartDate)) AND (EndDate < '1900-01-01' OR i.InvoiceDate <= DATE(EndDate));
END //

DROP PROCEDURE IF EXISTS GetPurchaseInvoiceRegisterDownload //
CREATE PROCEDURE GetPurchaseInvoiceRegisterDownload(IN SupplierId CHAR(36), IN PurchaseItemId CHAR(36), IN PurchaseInvoiceId CHAR(36), IN ItemName VARCHAR(300), IN SeriesId INT,
    IN StartDate DATETIME, IN EndDate DATETIME, IN EntityId INT, IN PlantId VARCHAR(500), IN PoId CHAR(36))
BEGIN
    -- Three result sets: the invoices, their charge amounts, the charges that occur among them.
    CREATE TEMPORARY TABLE IF NOT EXISTS m4_invoice_ids (PurchaseInvoiceId CHAR(36) PRIMARY KEY);
    DELETE FROM m4_invoice_ids;
    INSERT INTO m4_invoice_ids
    SELECT i.PurchaseInvoiceId FROM PurchaseInvoiceMaster i
    WHERE i.IsDeleted = 0 AND i.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR i.PlantId IS NULL OR FIND_IN_SET(i.PlantId, PlantId))
      AND (SupplierId = '00000000-0000-0000-0000-000000000000' OR i.SupplierId = SupplierId)
      AND (PurchaseInvoiceId = '00000000-0000-0000-0000-000000000000' OR i.PurchaseInvoiceId = PurchaseInvoiceId)
      AND (PoId = '00000000-0000-0000-0000-000000000000' OR i.PurchaseOrderId = PoId) AND (SeriesId = 0 OR i.SeriesId = SeriesId)
      AND (PurchaseItemId = '00000000-0000-0000-0000-000000000000' OR EXISTS (SELECT 1 FROM PurchaseInvoiceTrans t WHERE t.PurchaseInvoiceId = i.PurchaseInvoiceId AND t.PurchaseItemId = PurchaseItemId))
      AND (IFNULL(ItemName, '') = '' OR EXISTS (SELECT 1 FROM PurchaseInvoiceTrans t JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId WHERE t.PurchaseInvoiceId = i.PurchaseInvoiceId AND p.ItemName LIKE CONCAT('%', ItemName, '%')))
      AND (StartDate < '1900-01-01' OR i.InvoiceDate >= DATE(StartDate)) AND (EndDate < '1900-01-01' OR i.InvoiceDate <= DATE(EndDate));
    SELECT i.PurchaseInvoiceId, c.CustomerName, i.CrntInvoice, i.SupplierInvoiceNo, i.SupplierInvoiceDate, i.EntryNo, i.InvoiceDate, i.TotalAmountExTax, i.TotalAmountInclTax,
           i.TotalWeight, i.PFChargesAmount, i.ExciseChargesAmount, i.EduCessAmount, i.HighEduCessAmount, i.LoadingCartingAmount, i.VatCstAmount, i.AddVatAmount, i.PaymentAmount
    FROM PurchaseInvoiceMaster i JOIN m4_invoice_ids f ON f.PurchaseInvoiceId = i.PurchaseInvoiceId LEFT JOIN CustomerMaster c ON c.CustomerId = i.SupplierId
    ORDER BY i.InvoiceDate, i.CrntInvoice;
    SELECT ch.PurchaseInvoiceId, ch.ChargeId, ch.ChargeName, ch.ChargeAmount FROM PurchaseInvoiceCharge ch JOIN m4_invoice_ids f ON f.PurchaseInvoiceId = ch.PurchaseInvoiceId;
    SELECT DISTINCT ch.ChargeId, ch.ChargeName FROM PurchaseInvoiceCharge ch JOIN m4_invoice_ids f ON f.PurchaseInvoiceId = ch.PurchaseInvoiceId ORDER BY ch.ChargeId;
END //

DROP PROCEDURE IF EXISTS GetDispatchItemDetailsForPurchaseRegister //
CREATE PROCEDURE GetDispatchItemDetailsForPurchaseRegister(IN PurchaseInvoiceId CHAR(36))
BEGIN
    SELECT t.PurchaseInvoiceTransId, p.ItemCode, p.ItemName, cm.CastingCode, cm.CastingName, t.Qty, t.Rate, ROUND(t.Qty * t.Rate, 2) AS Amount
    FROM PurchaseInvoiceTrans t LEFT JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId
    WHERE t.PurchaseInvoiceId = PurchaseInvoiceId ORDER BY t.PurchaseInvoiceTransId;
END //

DROP PROCEDURE IF EXISTS GetDispatchDetailsPrint //
CREATE PROCEDURE GetDispatchDetailsPrint(IN PurchaseInvoiceId CHAR(36), IN EntityId INT)
BEGIN
    -- Header with company and supplier, then the lines, then the charges.
    SELECT i.PurchaseInvoiceId, i.EntryNo, i.CrntInvoice, i.InvoiceDate, i.SupplierInvoiceNo, i.SupplierInvoiceDate, c.CustomerName, co.NameOfOrganization,
           i.TotalAmountExTax, i.TotalAmountInclTax, i.PaymentAmount
    FROM PurchaseInvoiceMaster i LEFT JOIN CustomerMaster c ON c.CustomerId = i.SupplierId LEFT JOIN CompanyMaster co ON co.EntityId = i.EntityId
    WHERE i.PurchaseInvoiceId = PurchaseInvoiceId AND i.EntityId = EntityId;
    CALL GetDispatchItemDetailsForPurchaseRegister(PurchaseInvoiceId);
    SELECT ch.ChargeName, ch.ChargeAmount FROM PurchaseInvoiceCharge ch WHERE ch.PurchaseInvoiceId = PurchaseInvoiceId ORDER BY ch.ChargeId;
END //

DROP PROCEDURE IF EXISTS GetPurchaseInvoiceReportTitle //
CREATE PROCEDURE GetPurchaseInvoiceReportTitle(IN PurchaseInvoiceId CHAR(36))
BEGIN
    SELECT IFNULL(i.ReportTitle, 'Purchase Invoice') AS ReportTitle FROM PurchaseInvoiceMaster i WHERE i.PurchaseInvoiceId = PurchaseInvoiceId;
END //

DROP PROCEDURE IF EXISTS GetEditLog //
CREATE PROCEDURE GetEditLog(IN PurchaseInvoiceId CHAR(36))
BEGIN
    SELECT l.FieldName, l.OldValue, l.NewValue, u.UserName AS EditedBy, l.EditedOn
    FROM PurchaseInvoiceEditLog l LEFT JOIN UserMaster u ON u.UserId = l.EditedBy
    WHERE l.PurchaseInvoiceId = PurchaseInvoiceId ORDER BY l.EditedOn DESC;
END //

DROP PROCEDURE IF EXISTS CheckAccountPayble //
CREATE PROCEDURE CheckAccountPayble(IN PurchaseInvoiceId CHAR(36), IN EntityId INT)
BEGIN
    SELECT COUNT(*) FROM AccountPayableTrans t JOIN AccountPayable a ON a.AccountPaybleId = t.AccountPaybleId
    WHERE t.PurchaseInvoiceId = PurchaseInvoiceId AND a.EntityId = EntityId AND a.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS DeleteDispatch //
CREATE PROCEDURE DeleteDispatch(IN PurchaseInvoiceId CHAR(36), IN UserId BIGINT)
BEGIN
    UPDATE PurchaseInvoiceMaster i SET i.IsDeleted = 1, i.DeletedBy = UserId WHERE i.PurchaseInvoiceId = PurchaseInvoiceId AND i.IsDeleted = 0;
END //

-- The machine shop's scrap in the date range (an empty plant or item means any).
DROP PROCEDURE IF EXISTS GetMachineScrapForRegister //
CREATE PROCEDURE GetMachineScrapForRegister(IN EntityId INT, IN PlantId VARCHAR(500), IN ItemId CHAR(36), IN FromDate DATETIME, IN ToDate DATETIME)
BEGIN
    SELECT s.ScrapId, s.ScrapDate, s.PurchaseItemId, i.ItemCode, i.ItemName, s.CastingId, c.CastingName, s.Qty, s.Remarks, s.PlantId, pl.PlantName
    FROM MachineShopScrap s
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemID = s.PurchaseItemId
    LEFT JOIN CastingMaster c ON c.CastingId = s.CastingId
    LEFT JOIN PlantMaster pl ON pl.PlantId = s.PlantId
    WHERE s.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(s.PlantId, PlantId) > 0)
      AND (IFNULL(ItemId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR s.PurchaseItemId = ItemId)
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR s.ScrapDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR s.ScrapDate <= DATE(ToDate))
    ORDER BY s.ScrapDate, s.ScrapId;
END //

-- Reports, charts and dashboards

DROP PROCEDURE IF EXISTS GetPoDetails //
CREATE PROCEDURE GetPoDetails(IN `CastingId` CHAR(36),
    IN `MetalId` INT,
    IN `SupplierId` CHAR(36),
    IN `Itemid` CHAR(36),
    IN `ItemName` VARCHAR(500),
    IN `CastingName` VARCHAR(500),
    IN `GroupId` CHAR(36),
    IN `SubGroupId` CHAR(36),
    IN `TypeId` CHAR(36),
    IN `SeriesId` INT,
    IN `StoreSummary` INT,
    IN `IsPendingInward` TINYINT(1),
    IN `POStatus` VARCHAR(500),
    IN `ExcludeZeroValues` TINYINT(1),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `OrderDateFrom` DATETIME,
    IN `OrderDateTo` DATETIME,
    IN `PurchaseOrderId` CHAR(36))
BEGIN
    SELECT ROW_NUMBER() OVER (ORDER BY pom.OrderDate, pom.PONo) AS SrNo, su.CustomerName, pom.PONo AS PONO, DATE_FORMAT(pom.OrderDate, '%d-%m-%Y') AS OrderDate, pim.ItemCode, pim.ItemName, um.UOM, pot.Qty AS OrderQuantity, IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE gi.PurchaseOrderTransId = pot.PurchaseOrderTransId AND g.IsDeleted = 0), 0) AS ReceivedQty, pot.Qty - IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE gi.PurchaseOrderTransId = pot.PurchaseOrderTransId AND g.IsDeleted = 0), 0) AS PendingQty, ROUND((pot.Qty - IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE gi.PurchaseOrderTransId = pot.PurchaseOrderTransId AND g.IsDeleted = 0), 0)) * pot.Rate, 2) AS PendingValue, pot.Rate AS Rates, DATE(pom.OrderDate) AS DeliveryDate, DATE(pom.OrderDate) AS `Date`, IFNULL((SELECT SUM(s.BatchStock) FROM ItemBatchStock s WHERE s.PurchaseItemId = pot.PurchaseItemId AND s.EntityId = pom.EntityId), 0) AS Stock, pom.PurchaseOrderId
    FROM PurchaseOrderMaster pom JOIN PurchaseOrderTrans pot ON pot.PurchaseOrderId = pom.PurchaseOrderId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = pot.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = pom.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = IFNULL(pot.UOMId, pim.UOMId) LEFT JOIN PurchaseItemGroupMaster pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemTypeMaster pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
    WHERE pom.IsDeleted = 0 AND pom.IsCancel = 0
      AND (IFNULL(POStatus, '') = '' OR (POStatus = 'Open' AND pom.IsClosed = 0) OR (POStatus = 'Closed' AND pom.IsClosed = 1))
      AND (IFNULL(IsPendingInward, 0) = 0 OR pot.Qty > IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE gi.PurchaseOrderTransId = pot.PurchaseOrderTransId AND g.IsDeleted = 0), 0))
      AND (IFNULL(ExcludeZeroValues, 0) = 0 OR pot.Qty * pot.Rate > 0)
      AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pom.SupplierId = SupplierId)
      AND (IFNULL(Itemid, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pot.PurchaseItemId = Itemid)
      AND (IFNULL(ItemName, '') = '' OR pim.ItemName LIKE CONCAT('%', ItemName, '%'))
      AND (IFNULL(GroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemGroupId = GroupId)
      AND (IFNULL(SubGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemCategoryId = SubGroupId)
      AND (IFNULL(TypeId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemTypeId = TypeId)
      AND (IFNULL(SeriesId, 0) = 0 OR pom.SeriesId = SeriesId)
      AND pom.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pom.PlantId, PlantId) > 0)
      AND (IFNULL(OrderDateFrom, '0001-01-01') < '1901-01-01' OR pom.OrderDate >= DATE(OrderDateFrom))
      AND (IFNULL(OrderDateTo, '0001-01-01') < '1901-01-01' OR pom.OrderDate < DATE_ADD(DATE(OrderDateTo), INTERVAL 1 DAY))
      AND (IFNULL(PurchaseOrderId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pom.PurchaseOrderId = PurchaseOrderId)
    ORDER BY pom.OrderDate, pom.PONo;
END //

DROP PROCEDURE IF EXISTS GetPoDetailsItemWise //
CREATE PROCEDURE GetPoDetailsItemWise(IN `CastingId` CHAR(36),
    IN `MetalId` INT,
    IN `SupplierId` CHAR(36),
    IN `Itemid` CHAR(36),
    IN `ItemName` VARCHAR(500),
    IN `CastingName` VARCHAR(500),
    IN `GroupId` CHAR(36),
    IN `SubGroupId` CHAR(36),
    IN `TypeId` CHAR(36),
    IN `SeriesId` INT,
    IN `StoreSummary` INT,
    IN `IsPendingInward` TINYINT(1),
    IN `POStatus` VARCHAR(500),
    IN `ExcludeZeroValues` TINYINT(1),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `OrderDateFrom` DATETIME,
    IN `OrderDateTo` DATETIME,
    IN `PurchaseOrderId` CHAR(36))
BEGIN
    SELECT ROW_NUMBER() OVER (ORDER BY pim.ItemName) AS SrNo, pim.ItemCode, pim.ItemName, um.UOM, SUM(pot.Qty) AS OrderQuantity, SUM(IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE gi.PurchaseOrderTransId = pot.PurchaseOrderTransId AND g.IsDeleted = 0), 0)) AS ReceivedQty, SUM(pot.Qty - IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE gi.PurchaseOrderTransId = pot.PurchaseOrderTransId AND g.IsDeleted = 0), 0)) AS PendingQty, ROUND(SUM(pot.Qty * pot.Rate), 2) AS Amount, '' AS FilePath, pot.PurchaseItemId
    FROM PurchaseOrderMaster pom JOIN PurchaseOrderTrans pot ON pot.PurchaseOrderId = pom.PurchaseOrderId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = pot.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = pom.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = IFNULL(pot.UOMId, pim.UOMId) LEFT JOIN PurchaseItemGroupMaster pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemTypeMaster pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
    WHERE pom.IsDeleted = 0 AND pom.IsCancel = 0
      AND (IFNULL(POStatus, '') = '' OR (POStatus = 'Open' AND pom.IsClosed = 0) OR (POStatus = 'Closed' AND pom.IsClosed = 1))
      AND (IFNULL(IsPendingInward, 0) = 0 OR pot.Qty > IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE gi.PurchaseOrderTransId = pot.PurchaseOrderTransId AND g.IsDeleted = 0), 0))
      AND (IFNULL(ExcludeZeroValues, 0) = 0 OR pot.Qty * pot.Rate > 0)
      AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pom.SupplierId = SupplierId)
      AND (IFNULL(Itemid, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pot.PurchaseItemId = Itemid)
      AND (IFNULL(ItemName, '') = '' OR pim.ItemName LIKE CONCAT('%', ItemName, '%'))
      AND (IFNULL(GroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemGroupId = GroupId)
      AND (IFNULL(SubGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemCategoryId = SubGroupId)
      AND (IFNULL(TypeId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemTypeId = TypeId)
      AND (IFNULL(SeriesId, 0) = 0 OR pom.SeriesId = SeriesId)
      AND pom.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pom.PlantId, PlantId) > 0)
      AND (IFNULL(OrderDateFrom, '0001-01-01') < '1901-01-01' OR pom.OrderDate >= DATE(OrderDateFrom))
      AND (IFNULL(OrderDateTo, '0001-01-01') < '1901-01-01' OR pom.OrderDate < DATE_ADD(DATE(OrderDateTo), INTERVAL 1 DAY))
      AND (IFNULL(PurchaseOrderId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pom.PurchaseOrderId = PurchaseOrderId)
    GROUP BY pot.PurchaseItemId, pim.ItemCode, pim.ItemName, um.UOM
    ORDER BY pim.ItemName;
END //

DROP PROCEDURE IF EXISTS GetPoDetailsSupplierWise //
CREATE PROCEDURE GetPoDetailsSupplierWise(IN `CastingId` CHAR(36),
    IN `MetalId` INT,
    IN `SupplierId` CHAR(36),
    IN `Itemid` CHAR(36),
    IN `ItemName` VARCHAR(500),
    IN `CastingName` VARCHAR(500),
    IN `GroupId` CHAR(36),
    IN `SubGroupId` CHAR(36),
    IN `TypeId` CHAR(36),
    IN `SeriesId` INT,
    IN `StoreSummary` INT,
    IN `IsPendingInward` TINYINT(1),
    IN `POStatus` VARCHAR(500),
    IN `ExcludeZeroValues` TINYINT(1),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `OrderDateFrom` DATETIME,
    IN `OrderDateTo` DATETIME,
    IN `PurchaseOrderId` CHAR(36))
BEGIN
    SELECT ROW_NUMBER() OVER (ORDER BY su.CustomerName) AS SrNo, su.CustomerName AS SupplierName, ROUND(SUM(pot.Qty * pot.Rate), 2) AS Amount, pom.SupplierId AS CustomerId
    FROM PurchaseOrderMaster pom JOIN PurchaseOrderTrans pot ON pot.PurchaseOrderId = pom.PurchaseOrderId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = pot.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = pom.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = IFNULL(pot.UOMId, pim.UOMId) LEFT JOIN PurchaseItemGroupMaster pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemTypeMaster pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
    WHERE pom.IsDeleted = 0 AND pom.IsCancel = 0
      AND (IFNULL(POStatus, '') = '' OR (POStatus = 'Open' AND pom.IsClosed = 0) OR (POStatus = 'Closed' AND pom.IsClosed = 1))
      AND (IFNULL(IsPendingInward, 0) = 0 OR pot.Qty > IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE gi.PurchaseOrderTransId = pot.PurchaseOrderTransId AND g.IsDeleted = 0), 0))
      AND (IFNULL(ExcludeZeroValues, 0) = 0 OR pot.Qty * pot.Rate > 0)
      AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pom.SupplierId = SupplierId)
      AND (IFNULL(Itemid, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pot.PurchaseItemId = Itemid)
      AND (IFNULL(ItemName, '') = '' OR pim.ItemName LIKE CONCAT('%', ItemName, '%'))
      AND (IFNULL(GroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemGroupId = GroupId)
      AND (IFNULL(SubGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemCategoryId = SubGroupId)
      AND (IFNULL(TypeId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemTypeId = TypeId)
      AND (IFNULL(SeriesId, 0) = 0 OR pom.SeriesId = SeriesId)
      AND pom.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pom.PlantId, PlantId) > 0)
      AND (IFNULL(OrderDateFrom, '0001-01-01') < '1901-01-01' OR pom.OrderDate >= DATE(OrderDateFrom))
      AND (IFNULL(OrderDateTo, '0001-01-01') < '1901-01-01' OR pom.OrderDate < DATE_ADD(DATE(OrderDateTo), INTERVAL 1 DAY))
      AND (IFNULL(PurchaseOrderId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pom.PurchaseOrderId = PurchaseOrderId)
    GROUP BY pom.SupplierId, su.CustomerName
    ORDER BY su.CustomerName;
END //

DROP PROCEDURE IF EXISTS POvsReturnMaterial //
CREATE PROCEDURE POvsReturnMaterial(IN `CastingId` CHAR(36),
    IN `MetalId` INT,
    IN `SupplierId` CHAR(36),
    IN `Itemid` CHAR(36),
    IN `ItemName` VARCHAR(500),
    IN `CastingName` VARCHAR(500),
    IN `GroupId` CHAR(36),
    IN `SubGroupId` CHAR(36),
    IN `TypeId` CHAR(36),
    IN `SeriesId` INT,
    IN `StoreSummary` INT,
    IN `IsPendingInward` TINYINT(1),
    IN `POStatus` VARCHAR(500),
    IN `ExcludeZeroValues` TINYINT(1),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `OrderDateFrom` DATETIME,
    IN `OrderDateTo` DATETIME,
    IN `PurchaseOrderId` CHAR(36))
BEGIN
    SELECT pom.PONo, DATE(pom.OrderDate) AS OrderDate, su.CustomerName AS SupplierName, pim.ItemCode, pim.ItemName, pot.Qty AS OrderQty, IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE gi.PurchaseOrderTransId = pot.PurchaseOrderTransId AND g.IsDeleted = 0), 0) AS ReceivedQty, IFNULL((SELECT SUM(r.Qty) FROM RawMaterialRejection r WHERE r.SupplierId = pom.SupplierId AND r.PurchaseItemId = pot.PurchaseItemId AND r.EntityId = pom.EntityId), 0) AS ReturnQty
    FROM PurchaseOrderMaster pom JOIN PurchaseOrderTrans pot ON pot.PurchaseOrderId = pom.PurchaseOrderId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = pot.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = pom.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = IFNULL(pot.UOMId, pim.UOMId) LEFT JOIN PurchaseItemGroupMaster pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemTypeMaster pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
    WHERE pom.IsDeleted = 0 AND pom.IsCancel = 0
      AND (IFNULL(ExcludeZeroValues, 0) = 0 OR pot.Qty * pot.Rate > 0)
      AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pom.SupplierId = SupplierId)
      AND (IFNULL(Itemid, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pot.PurchaseItemId = Itemid)
      AND (IFNULL(ItemName, '') = '' OR pim.ItemName LIKE CONCAT('%', ItemName, '%'))
      AND (IFNULL(GroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemGroupId = GroupId)
      AND (IFNULL(SubGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemCategoryId = SubGroupId)
      AND (IFNULL(TypeId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemTypeId = TypeId)
      AND (IFNULL(SeriesId, 0) = 0 OR pom.SeriesId = SeriesId)
      AND pom.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pom.PlantId, PlantId) > 0)
      AND (IFNULL(OrderDateFrom, '0001-01-01') < '1901-01-01' OR pom.OrderDate >= DATE(OrderDateFrom))
      AND (IFNULL(OrderDateTo, '0001-01-01') < '1901-01-01' OR pom.OrderDate < DATE_ADD(DATE(OrderDateTo), INTERVAL 1 DAY))
      AND (IFNULL(PurchaseOrderId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pom.PurchaseOrderId = PurchaseOrderId)
    ORDER BY pom.OrderDate;
END //

DROP PROCEDURE IF EXISTS GetPOFollowUpDetail //
CREATE PROCEDURE GetPOFollowUpDetail(IN `CustomerId` CHAR(36),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT pom.SupplierId AS CustomerId, su.CustomerName, pom.PurchaseOrderId, pom.PONo, DATE_FORMAT(pom.OrderDate, '%d-%m-%Y') AS PODate, DATE_FORMAT(pom.OrderDate, '%d-%m-%Y') AS DeliveryDate, pim.ItemCode, pim.ItemName, pot.Qty AS POQty, IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE gi.PurchaseOrderTransId = pot.PurchaseOrderTransId AND g.IsDeleted = 0), 0) AS ReceivedQty, pot.Qty - IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE gi.PurchaseOrderTransId = pot.PurchaseOrderTransId AND g.IsDeleted = 0), 0) AS PendingQty, um.UOM
    FROM PurchaseOrderMaster pom JOIN PurchaseOrderTrans pot ON pot.PurchaseOrderId = pom.PurchaseOrderId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = pot.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = pom.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = IFNULL(pot.UOMId, pim.UOMId) LEFT JOIN PurchaseItemGroupMaster pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemTypeMaster pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
    WHERE pom.IsDeleted = 0 AND pom.IsCancel = 0
      AND pom.IsClosed = 0
      AND pot.Qty > IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE gi.PurchaseOrderTransId = pot.PurchaseOrderTransId AND g.IsDeleted = 0), 0)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pom.SupplierId = CustomerId)
      AND pom.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pom.PlantId, PlantId) > 0)
    ORDER BY pom.OrderDate;
END //

DROP PROCEDURE IF EXISTS GetPOFolloUpListReport //
CREATE PROCEDURE GetPOFolloUpListReport(IN `CustomerId` CHAR(36),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `ItemId` CHAR(36),
    IN `ItemName` VARCHAR(500))
BEGIN
    SELECT pom.SupplierId AS CustomerId, su.CustomerName, pom.PurchaseOrderId, pom.PONo, DATE_FORMAT(pom.OrderDate, '%d-%m-%Y') AS PODate, DATE_FORMAT(pom.OrderDate, '%d-%m-%Y') AS DeliveryDate, pim.ItemCode, pim.ItemName, pot.Qty AS POQty, IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE gi.PurchaseOrderTransId = pot.PurchaseOrderTransId AND g.IsDeleted = 0), 0) AS ReceivedQty, pot.Qty - IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE gi.PurchaseOrderTransId = pot.PurchaseOrderTransId AND g.IsDeleted = 0), 0) AS PendingQty, um.UOM
    FROM PurchaseOrderMaster pom JOIN PurchaseOrderTrans pot ON pot.PurchaseOrderId = pom.PurchaseOrderId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = pot.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = pom.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = IFNULL(pot.UOMId, pim.UOMId) LEFT JOIN PurchaseItemGroupMaster pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemTypeMaster pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
    WHERE pom.IsDeleted = 0 AND pom.IsCancel = 0
      AND pom.IsClosed = 0
      AND pot.Qty > IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE gi.PurchaseOrderTransId = pot.PurchaseOrderTransId AND g.IsDeleted = 0), 0)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pom.SupplierId = CustomerId)
      AND pom.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pom.PlantId, PlantId) > 0)
      AND (IFNULL(ItemId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pot.PurchaseItemId = ItemId)
      AND (IFNULL(ItemName, '') = '' OR pim.ItemName LIKE CONCAT('%', ItemName, '%'))
    ORDER BY pom.OrderDate;
END //

DROP PROCEDURE IF EXISTS GetEmailIdContactNo //
CREATE PROCEDURE GetEmailIdContactNo(IN `CustomerId` CHAR(36))
BEGIN
    SELECT cu.CustomerName, cc.PersonName, cc.Email AS EmailId, cc.ContactNo FROM CustomerMaster cu LEFT JOIN CustomerContact cc ON cc.CustomerId = cu.CustomerId WHERE cu.CustomerId = CustomerId;
END //

DROP PROCEDURE IF EXISTS GetLastPoRate //
CREATE PROCEDURE GetLastPoRate(IN `ItemId` CHAR(36),
    IN `GroupId` CHAR(36),
    IN `SubGroupId` CHAR(36),
    IN `TypeId` CHAR(36),
    IN `EntityID` INT)
BEGIN
    SELECT pim.ItemCode, pim.ItemName, pig.GroupName, '' AS SubGroupName, pit.TypeName AS ItemType, su.CustomerName, pom.PONo, DATE(pom.OrderDate) AS OrderDate, pot.Rate AS LastRate
    FROM PurchaseOrderMaster pom JOIN PurchaseOrderTrans pot ON pot.PurchaseOrderId = pom.PurchaseOrderId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = pot.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = pom.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = IFNULL(pot.UOMId, pim.UOMId) LEFT JOIN PurchaseItemGroupMaster pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemTypeMaster pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
    WHERE pom.IsDeleted = 0 AND pom.IsCancel = 0
      AND pom.OrderDate = (SELECT MAX(p2.OrderDate) FROM PurchaseOrderMaster p2 JOIN PurchaseOrderTrans t2 ON t2.PurchaseOrderId = p2.PurchaseOrderId WHERE t2.PurchaseItemId = pot.PurchaseItemId AND p2.EntityId = pom.EntityId AND p2.IsDeleted = 0 AND p2.IsCancel = 0)
      AND (IFNULL(ItemId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pot.PurchaseItemId = ItemId)
      AND (IFNULL(GroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemGroupId = GroupId)
      AND (IFNULL(SubGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemCategoryId = SubGroupId)
      AND (IFNULL(TypeId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemTypeId = TypeId)
      AND pom.EntityId = EntityID
    ORDER BY pim.ItemName;
END //

DROP PROCEDURE IF EXISTS GetPurchaseAvgRateReport //
CREATE PROCEDURE GetPurchaseAvgRateReport(IN `InvoiceDateFrom` DATETIME,
    IN `InvoiceDateTo` DATETIME,
    IN `ItemId` CHAR(36),
    IN `SupplierId` CHAR(36),
    IN `GroupId` CHAR(36),
    IN `SubGroupId` CHAR(36),
    IN `TypeId` CHAR(36),
    IN `EntityID` INT)
BEGIN
    SELECT pim.ItemCode, pim.ItemName, pig.GroupName, '' AS SubGroupName, pit.TypeName AS ItemType, su.CustomerName, SUM(gi.Qty) AS Qty, ROUND(SUM(gi.Qty * gi.Rate) / NULLIF(SUM(gi.Qty), 0), 4) AS AvgRate, ROUND(SUM(gi.Qty * gi.Rate), 2) AS Amount
    FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = gi.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = g.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = pim.UOMId LEFT JOIN PurchaseItemGroupMaster pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemTypeMaster pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
    WHERE 1 = 1
      AND (IFNULL(InvoiceDateFrom, '0001-01-01') < '1901-01-01' OR g.GRNDate >= DATE(InvoiceDateFrom))
      AND (IFNULL(InvoiceDateTo, '0001-01-01') < '1901-01-01' OR g.GRNDate < DATE_ADD(DATE(InvoiceDateTo), INTERVAL 1 DAY))
      AND (IFNULL(InvoiceDateFrom, '0001-01-01') < '1901-01-01' OR g.GRNDate >= DATE(InvoiceDateFrom))
      AND (IFNULL(InvoiceDateTo, '0001-01-01') < '1901-01-01' OR g.GRNDate < DATE_ADD(DATE(InvoiceDateTo), INTERVAL 1 DAY))
      AND (IFNULL(ItemId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR gi.PurchaseItemId = ItemId)
      AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR g.SupplierId = SupplierId)
      AND (IFNULL(GroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemGroupId = GroupId)
      AND (IFNULL(SubGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemCategoryId = SubGroupId)
      AND (IFNULL(TypeId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemTypeId = TypeId)
      AND g.EntityId = EntityID
    GROUP BY pim.ItemCode, pim.ItemName, pig.GroupName, pit.TypeName, su.CustomerName
    ORDER BY pim.ItemName;
END //

DROP PROCEDURE IF EXISTS GetRawMaterialRateHistory //
CREATE PROCEDURE GetRawMaterialRateHistory(IN `PurchaseItemId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `ItemGrupId` CHAR(36),
    IN `ItemSubGroupId` CHAR(36),
    IN `ItemTypeId` CHAR(36),
    IN `EntityId` INT)
BEGIN
    SELECT pim.ItemCode, pim.ItemName, su.CustomerName AS SupplierName, MAX(g.GRNDate) AS LastGRNDate, ROUND(SUM(gi.Qty * gi.Rate) / NULLIF(SUM(gi.Qty), 0), 4) AS AvgRate
    FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = gi.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = g.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = pim.UOMId LEFT JOIN PurchaseItemGroupMaster pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemTypeMaster pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
    WHERE 1 = 1
      AND (IFNULL(ItemGrupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemGroupId = ItemGrupId)
      AND (IFNULL(PurchaseItemId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR gi.PurchaseItemId = PurchaseItemId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR g.SupplierId = CustomerId)
      AND (IFNULL(ItemSubGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemCategoryId = ItemSubGroupId)
      AND (IFNULL(ItemTypeId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemTypeId = ItemTypeId)
      AND g.EntityId = EntityId
    GROUP BY pim.ItemCode, pim.ItemName, su.CustomerName
    ORDER BY pim.ItemName;
END //

DROP PROCEDURE IF EXISTS GetRawMaterialRateHistorySub //
CREATE PROCEDURE GetRawMaterialRateHistorySub(IN `PurchaseItemId` CHAR(36),
    IN `CustomerId` CHAR(36))
BEGIN
    SELECT g.GRNNo, DATE(g.GRNDate) AS GRNDate, su.CustomerName AS SupplierName, gi.Qty, gi.Rate
    FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = gi.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = g.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = pim.UOMId LEFT JOIN PurchaseItemGroupMaster pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemTypeMaster pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
    WHERE 1 = 1
      AND (IFNULL(PurchaseItemId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR gi.PurchaseItemId = PurchaseItemId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR g.SupplierId = CustomerId)
    ORDER BY g.GRNDate DESC;
END //

DROP PROCEDURE IF EXISTS GetRawMaterialRateHistoryView //
CREATE PROCEDURE GetRawMaterialRateHistoryView(IN `PurchaseItemId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `ItemGrupId` CHAR(36),
    IN `ItemSubGroupId` CHAR(36),
    IN `ItemTypeId` CHAR(36),
    IN `ShowHistory` TINYINT(1),
    IN `EntityId` INT)
BEGIN
    SELECT pim.ItemCode, pim.ItemName, su.CustomerName AS SupplierName, g.GRNNo, DATE(g.GRNDate) AS GRNDate, gi.Qty, gi.Rate
    FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = gi.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = g.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = pim.UOMId LEFT JOIN PurchaseItemGroupMaster pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemTypeMaster pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
    WHERE 1 = 1
      AND (IFNULL(ItemGrupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemGroupId = ItemGrupId)
      AND (IFNULL(ShowHistory, 0) = 1 OR g.GRNDate = (SELECT MAX(g2.GRNDate) FROM GRN g2 JOIN GRNItem i2 ON i2.GRNId = g2.GRNId WHERE i2.PurchaseItemId = gi.PurchaseItemId AND g2.SupplierId = g.SupplierId))
      AND (IFNULL(PurchaseItemId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR gi.PurchaseItemId = PurchaseItemId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR g.SupplierId = CustomerId)
      AND (IFNULL(ItemSubGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemCategoryId = ItemSubGroupId)
      AND (IFNULL(ItemTypeId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemTypeId = ItemTypeId)
      AND g.EntityId = EntityId
    ORDER BY pim.ItemName, g.GRNDate DESC;
END //

DROP PROCEDURE IF EXISTS GetMonthlyBillLetterData //
CREATE PROCEDURE GetMonthlyBillLetterData(IN `PurchaseItemId` CHAR(36),
    IN `SupplierId` CHAR(36),
    IN `StartDate` DATETIME,
    IN `EndDate` DATETIME)
BEGIN
    SELECT su.CustomerName AS SupplierName, g.GRNNo, DATE(g.GRNDate) AS GRNDate, pim.ItemName, gi.Qty, gi.Rate, ROUND(gi.Qty * gi.Rate, 2) AS Amount
    FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = gi.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = g.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = pim.UOMId LEFT JOIN PurchaseItemGroupMaster pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemTypeMaster pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
    WHERE 1 = 1
      AND (IFNULL(PurchaseItemId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR gi.PurchaseItemId = PurchaseItemId)
      AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR g.SupplierId = SupplierId)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR g.GRNDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR g.GRNDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
    ORDER BY g.GRNDate;
END //

DROP PROCEDURE IF EXISTS GetPurchaseAmountTrendMoMChart //
CREATE PROCEDURE GetPurchaseAmountTrendMoMChart(IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT DATE_FORMAT(pom.OrderDate, '%b') AS month, YEAR(pom.OrderDate) AS Year, MONTH(pom.OrderDate) AS MonthNo, ROUND(SUM(pot.Qty * pot.Rate), 2) AS TotalAmount
    FROM PurchaseOrderMaster pom JOIN PurchaseOrderTrans pot ON pot.PurchaseOrderId = pom.PurchaseOrderId
    WHERE pom.IsDeleted = 0 AND pom.IsCancel = 0 AND pom.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pom.PlantId, PlantId) > 0) AND pom.OrderDate >= DATE_SUB(CURDATE(), INTERVAL 12 MONTH)
    GROUP BY YEAR(pom.OrderDate), MONTH(pom.OrderDate), DATE_FORMAT(pom.OrderDate, '%b')
    ORDER BY Year, MonthNo;
END //

DROP PROCEDURE IF EXISTS GetPurchaseDashboardCount //
CREATE PROCEDURE GetPurchaseDashboardCount(IN `EntityId` BIGINT,
    IN `Plant` VARCHAR(500),
    IN `Parameter` INT,
    IN `StartDate` DATETIME,
    IN `EndDate` DATETIME)
BEGIN
    SELECT COUNT(DISTINCT pom.PurchaseOrderId) AS POCount, IFNULL(ROUND(SUM(pot.Qty * pot.Rate), 2), 0) AS POAmount
    FROM PurchaseOrderMaster pom JOIN PurchaseOrderTrans pot ON pot.PurchaseOrderId = pom.PurchaseOrderId
    WHERE pom.IsDeleted = 0 AND pom.IsCancel = 0 AND pom.EntityId = EntityId AND (IFNULL(Plant, '') = '' OR FIND_IN_SET(pom.PlantId, Plant) > 0)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR pom.OrderDate >= DATE(StartDate)) AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR pom.OrderDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY));
    SELECT COUNT(DISTINCT g.GRNId) AS GRNCount, IFNULL(ROUND(SUM(gi.Qty * gi.Rate), 2), 0) AS GRNAmount
    FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId
    WHERE g.EntityId = EntityId AND (IFNULL(Plant, '') = '' OR FIND_IN_SET(g.PlantId, Plant) > 0)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR g.GRNDate >= DATE(StartDate)) AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR g.GRNDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY));
END //

DELIMITER ;
