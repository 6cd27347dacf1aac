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

DELIMITER ;

DELIMITER //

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

DELIMITER ;
