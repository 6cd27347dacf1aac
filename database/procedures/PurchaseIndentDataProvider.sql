-- PurchaseIndentDataProvider: indent register, approval and indent-wise purchase orders.
DELIMITER //

DROP PROCEDURE IF EXISTS GetPurchaseIndentRegisterList //
CREATE PROCEDURE GetPurchaseIndentRegisterList(IN PageNumber BIGINT, IN PageSize BIGINT, IN DateFrom DATETIME, IN DateTo DATETIME, IN EmployeeId BIGINT, IN IndentStatus VARCHAR(50),
    IN PurchaseItemId CHAR(36), IN EntityId INT, IN PlantId VARCHAR(500), IN PIA INT, IN IndentCode VARCHAR(50), IN PurchaseItemGroupId CHAR(36), IN PurchaseItemSubGroupId CHAR(36), IN PurchaseItemTypeId CHAR(36))
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE off BIGINT DEFAULT IF(PageNumber > 1, (PageNumber - 1) * IF(PageSize > 0, PageSize, 0), 0);
    -- PIA 1 lists the indents pending approval; IndentStatus is Pending, Approved, Disapproved or empty for all.
    SELECT m.IndentID, m.Indent_Code, DATE_FORMAT(m.IndentDate, '%d %b %Y') AS IndentDate, DATE_FORMAT(m.RequiredBy, '%d %b %Y') AS RequiredBy,
           CASE WHEN m.IsDisapprove = 1 THEN 'Disapproved' WHEN m.IsApprove = 1 THEN 'Approved' ELSE 'Pending' END AS IndentStatus, PIA AS PIA
    FROM PurchaseIndentMaster m
    WHERE m.IsDeleted = 0 AND m.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR m.PlantId IS NULL OR FIND_IN_SET(m.PlantId, PlantId))
      AND (DateFrom IS NULL OR m.IndentDate >= DATE(DateFrom)) AND (DateTo IS NULL OR m.IndentDate <= DATE(DateTo))
      AND (EmployeeId = 0 OR m.EmployeeId = EmployeeId) AND (IFNULL(IndentCode, '') = '' OR m.Indent_Code = IndentCode)
      AND (PIA = 0 OR (m.IsApprove = 0 AND m.IsDisapprove = 0))
      AND (IFNULL(IndentStatus, '') = '' OR IndentStatus = 'All' OR IndentStatus = CASE WHEN m.IsDisapprove = 1 THEN 'Disapproved' WHEN m.IsApprove = 1 THEN 'Approved' ELSE 'Pending' END)
      AND EXISTS (SELECT 1 FROM PurchaseIndentTrans t JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId WHERE t.IndentID = m.IndentID
                  AND (PurchaseItemId = '00000000-0000-0000-0000-000000000000' OR t.PurchaseItemId = PurchaseItemId)
                  AND (PurchaseItemGroupId = '00000000-0000-0000-0000-000000000000' OR p.PurchaseItemGroupId = PurchaseItemGroupId)
                  AND (PurchaseItemSubGroupId = '00000000-0000-0000-0000-000000000000' OR p.PurchaseItemCategoryId = PurchaseItemSubGroupId)
                  AND (PurchaseItemTypeId = '00000000-0000-0000-0000-000000000000' OR p.PurchaseItemTypeId = PurchaseItemTypeId))
    ORDER BY m.IndentDate DESC, m.IndentID DESC LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetPurchaseIndentItemList //
CREATE PROCEDURE GetPurchaseIndentItemList(IN IndentID BIGINT)
BEGIN
    SELECT t.IndentID, t.IndentTransID, p.ItemName, CAST(t.Qty AS FLOAT) AS Qty, u.UOM
    FROM PurchaseIndentTrans t JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId LEFT JOIN UOMMaster u ON u.UOMId = IFNULL(t.UOMId, p.UOMId)
    WHERE t.IndentID = IndentID ORDER BY t.IndentTransID;
END //

DROP PROCEDURE IF EXISTS ApprovePurchaseIndent //
CREATE PROCEDURE ApprovePurchaseIndent(IN IndentID BIGINT, IN UserId BIGINT)
BEGIN
    UPDATE PurchaseIndentMaster m SET m.IsApprove = 1, m.IsDisapprove = 0, m.Reason = NULL, m.ApproveBy = UserId, m.ApproveOn = NOW()
    WHERE m.IndentID = IndentID AND m.IsDeleted = 0 AND m.IsApprove = 0;
END //

DROP PROCEDURE IF EXISTS DisapprovePurchaseIndent //
CREATE PROCEDURE DisapprovePurchaseIndent(IN IndentID BIGINT, IN UserId BIGINT, IN Reason VARCHAR(500))
BEGIN
    UPDATE PurchaseIndentMaster m SET m.IsDisapprove = 1, m.IsApprove = 0, m.Reason = Reason, m.ApproveBy = UserId, m.ApproveOn = NOW()
    WHERE m.IndentID = IndentID AND m.IsDeleted = 0 AND m.IsDisapprove = 0;
END //

DROP PROCEDURE IF EXISTS GetPurchaseIndentCode //
CREATE PROCEDURE GetPurchaseIndentCode(IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT m.IndentID, m.Indent_Code FROM PurchaseIndentMaster m
    WHERE m.IsDeleted = 0 AND m.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR m.PlantId IS NULL OR FIND_IN_SET(m.PlantId, PlantId))
    ORDER BY m.IndentID DESC;
END //

DROP PROCEDURE IF EXISTS GetReferenceDocNumber //
CREATE PROCEDURE GetReferenceDocNumber(IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT DISTINCT m.ReferenceDocNo FROM PurchaseIndentMaster m
    WHERE m.IsDeleted = 0 AND m.EntityId = EntityId AND IFNULL(m.ReferenceDocNo, '') <> '' AND (IFNULL(PlantId, '') = '' OR m.PlantId IS NULL OR FIND_IN_SET(m.PlantId, PlantId))
    ORDER BY m.ReferenceDocNo;
END //

DROP PROCEDURE IF EXISTS GetIndentWisePurchaseOrder //
CREATE PROCEDURE GetIndentWisePurchaseOrder(IN PageNumber INT, IN PageSize INT, IN InitialLoad INT, IN PurchaseItemId CHAR(36), IN IndentCode VARCHAR(50), IN PoNumber VARCHAR(50),
    IN ReferenceDocNo VARCHAR(100), IN CustomerId CHAR(36), IN StartDate DATETIME, IN EndDate DATETIME, IN OrderDateFrom DATETIME, IN OrderDateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    DECLARE lim INT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE off INT DEFAULT IF(PageNumber > 1, (PageNumber - 1) * IF(PageSize > 0, PageSize, 0), 0);
    SELECT m.Indent_Code AS IndentCode, m.IndentDate, m.ReferenceDocNo, p.ItemCode, p.ItemName, it.Qty AS IndentQty, o.PONo, o.OrderDate, c.CustomerName AS SupplierName,
           ot.Qty AS OrderQty, ot.Rate, ROUND(ot.Qty * ot.Rate, 2) AS Amount
    FROM PurchaseIndentMaster m JOIN PurchaseIndentTrans it ON it.IndentID = m.IndentID JOIN PurchaseItemMaster p ON p.PurchaseItemID = it.PurchaseItemId
    JOIN PurchaseOrderTrans ot ON ot.IndentTransID = it.IndentTransID JOIN PurchaseOrderMaster o ON o.PurchaseOrderId = ot.PurchaseOrderId AND o.IsDeleted = 0
    LEFT JOIN CustomerMaster c ON c.CustomerId = o.SupplierId
    WHERE m.IsDeleted = 0 AND m.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR m.PlantId IS NULL OR FIND_IN_SET(m.PlantId, PlantId))
      AND (PurchaseItemId = '00000000-0000-0000-0000-000000000000' OR it.PurchaseItemId = PurchaseItemId) AND (IFNULL(IndentCode, '') = '' OR m.Indent_Code = IndentCode)
      AND (IFNULL(PoNumber, '') = '' OR o.PONo = PoNumber) AND (IFNULL(ReferenceDocNo, '') = '' OR m.ReferenceDocNo = ReferenceDocNo)
      AND (CustomerId = '00000000-0000-0000-0000-000000000000' OR o.SupplierId = CustomerId)
      AND (StartDate < '1900-01-01' OR m.IndentDate >= DATE(StartDate)) AND (EndDate < '1900-01-01' OR m.IndentDate <= DATE(EndDate))
      AND (OrderDateFrom < '1900-01-01' OR o.OrderDate >= DATE(OrderDateFrom)) AND (OrderDateTo < '1900-01-01' OR o.OrderDate <= DATE(OrderDateTo))
    ORDER BY m.IndentDate DESC, m.Indent_Code, o.PONo LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetIndentWisePurchaseOrderTotalRecords //
CREATE PROCEDURE GetIndentWisePurchaseOrderTotalRecords(IN PurchaseItemId CHAR(36), IN IndentCode VARCHAR(50), IN PoNumber VARCHAR(50), IN ReferenceDocNo VARCHAR(100), IN CustomerId CHAR(36),
    IN StartDate DATETIME, IN EndDate DATETIME, IN OrderDateFrom DATETIME, IN OrderDateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT COUNT(*)
    FROM PurchaseIndentMaster m JOIN PurchaseIndentTrans it ON it.IndentID = m.IndentID
    JOIN PurchaseOrderTrans ot ON ot.IndentTransID = it.IndentTransID JOIN PurchaseOrderMaster o ON o.PurchaseOrderId = ot.PurchaseOrderId AND o.IsDeleted = 0
    WHERE m.IsDeleted = 0 AND m.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR m.PlantId IS NULL OR FIND_IN_SET(m.PlantId, PlantId))
      AND (PurchaseItemId = '00000000-0000-0000-0000-000000000000' OR it.PurchaseItemId = PurchaseItemId) AND (IFNULL(IndentCode, '') = '' OR m.Indent_Code = IndentCode)
      AND (IFNULL(PoNumber, '') = '' OR o.PONo = PoNumber) AND (IFNULL(ReferenceDocNo, '') = '' OR m.ReferenceDocNo = ReferenceDocNo)
      AND (CustomerId = '00000000-0000-0000-0000-000000000000' OR o.SupplierId = CustomerId)
      AND (StartDate < '1900-01-01' OR m.IndentDate >= DATE(StartDate)) AND (EndDate < '1900-01-01' OR m.IndentDate <= DATE(EndDate))
      AND (OrderDateFrom < '1900-01-01' OR o.OrderDate >= DATE(OrderDateFrom)) AND (OrderDateTo < '1900-01-01' OR o.OrderDate <= DATE(OrderDateTo));
END //

DROP PROCEDURE IF EXISTS GetIndentWisePurchaseOrderDownload //
CREATE PROCEDURE GetIndentWisePurchaseOrderDownload(IN PurchaseItemId CHAR(36), IN IndentCode VARCHAR(50), IN PoNumber VARCHAR(50), IN ReferenceDocNo VARCHAR(100), IN CustomerId CHAR(36),
    IN StartDate DATETIME, IN EndDate DATETIME, IN OrderDateFrom DATETIME, IN OrderDateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    CALL GetIndentWisePurchaseOrder(0, 0, 0, PurchaseItemId, IndentCode, PoNumber, ReferenceDocNo, CustomerId, StartDate, EndDate, OrderDateFrom, OrderDateTo, EntityId, PlantId);
END //

DELIMITER ;
