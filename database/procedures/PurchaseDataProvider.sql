DELIMITER //

DROP PROCEDURE IF EXISTS GetPurchaseOrderDetails //
CREATE PROCEDURE GetPurchaseOrderDetails(IN OrderStatus TINYINT(1), IN ShowAll TINYINT(1), IN CancelStatus TINYINT(1), IN ItemId CHAR(36), IN CustomerId CHAR(36),
    IN ItemName VARCHAR(200), IN DateFrom DATETIME, IN DateTo DATETIME, IN SeriesId INT, IN EntityId INT, IN PlantId VARCHAR(200),
    IN CustomerOrderNo VARCHAR(100), IN PurchaseOrderId CHAR(36), IN PageNumber INT, IN PageSize INT, IN InitialLoad INT)
BEGIN
    DECLARE vSize INT DEFAULT IF(PageSize > 0, PageSize, 2147483647);
    DECLARE vSkip INT DEFAULT IF(PageNumber > 1, (PageNumber - 1) * vSize, 0);
    SELECT po.PurchaseOrderId, po.PONo, po.OrderDate, s.CustomerName AS SupplierName, po.CustomerOrderNo, po.Status, po.AmendNo,
        SUM(pi.Quantity) AS Quantity, SUM(pi.ReceivedQty) AS ReceivedQty, SUM(pi.Quantity * pi.Rate) AS Amount
    FROM PurchaseOrder po JOIN PurchaseOrderItem pi ON pi.PurchaseOrderId = po.PurchaseOrderId JOIN ItemMaster i ON i.ItemId = pi.ItemId
    LEFT JOIN CustomerMaster s ON s.CustomerId = po.SupplierId
    WHERE po.EntityId = EntityId AND ((OrderStatus = 1 AND po.Status = 'P') OR (ShowAll = 1 AND po.Status = 'R') OR (CancelStatus = 1 AND po.Status = 'C')
          OR (OrderStatus = 0 AND ShowAll = 0 AND CancelStatus = 0))
      AND (ItemId IS NULL OR ItemId = '00000000-0000-0000-0000-000000000000' OR pi.ItemId = ItemId) AND (CustomerId IS NULL OR CustomerId = '00000000-0000-0000-0000-000000000000' OR po.SupplierId = CustomerId) AND (PurchaseOrderId IS NULL OR PurchaseOrderId = '00000000-0000-0000-0000-000000000000' OR po.PurchaseOrderId = PurchaseOrderId)
      AND (ItemName IS NULL OR ItemName = '' OR i.ItemName LIKE CONCAT('%', ItemName, '%'))
      AND (CustomerOrderNo IS NULL OR CustomerOrderNo = '' OR po.CustomerOrderNo = CustomerOrderNo)
      AND (SeriesId = 0 OR po.SeriesId = SeriesId) AND (DateFrom < '1900-01-02' OR po.OrderDate >= DateFrom) AND (DateTo < '1900-01-02' OR po.OrderDate < DATE_ADD(DateTo, INTERVAL 1 DAY)) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(po.PlantId, PlantId))
    GROUP BY po.PurchaseOrderId, po.PONo, po.OrderDate, s.CustomerName, po.CustomerOrderNo, po.Status, po.AmendNo
    ORDER BY po.OrderDate DESC LIMIT vSkip, vSize;
END //

DROP PROCEDURE IF EXISTS GetPurchaseOrderDetailsTotalRecords //
CREATE PROCEDURE GetPurchaseOrderDetailsTotalRecords(IN OrderStatus TINYINT(1), IN ShowAll TINYINT(1), IN CancelStatus TINYINT(1), IN ItemId CHAR(36), IN CustomerId CHAR(36),
    IN ItemName VARCHAR(200), IN DateFrom DATETIME, IN DateTo DATETIME, IN SeriesId INT, IN EntityId INT, IN PlantId VARCHAR(200),
    IN CustomerOrderNo VARCHAR(100), IN PurchaseOrderId CHAR(36))
BEGIN
    SELECT COUNT(DISTINCT po.PurchaseOrderId)
    FROM PurchaseOrder po JOIN PurchaseOrderItem pi ON pi.PurchaseOrderId = po.PurchaseOrderId JOIN ItemMaster i ON i.ItemId = pi.ItemId
    WHERE po.EntityId = EntityId AND ((OrderStatus = 1 AND po.Status = 'P') OR (ShowAll = 1 AND po.Status = 'R') OR (CancelStatus = 1 AND po.Status = 'C')
          OR (OrderStatus = 0 AND ShowAll = 0 AND CancelStatus = 0))
      AND (ItemId IS NULL OR ItemId = '00000000-0000-0000-0000-000000000000' OR pi.ItemId = ItemId) AND (CustomerId IS NULL OR CustomerId = '00000000-0000-0000-0000-000000000000' OR po.SupplierId = CustomerId) AND (PurchaseOrderId IS NULL OR PurchaseOrderId = '00000000-0000-0000-0000-000000000000' OR po.PurchaseOrderId = PurchaseOrderId)
      AND (ItemName IS NULL OR ItemName = '' OR i.ItemName LIKE CONCAT('%', ItemName, '%'))
      AND (CustomerOrderNo IS NULL OR CustomerOrderNo = '' OR po.CustomerOrderNo = CustomerOrderNo)
      AND (SeriesId = 0 OR po.SeriesId = SeriesId) AND (DateFrom < '1900-01-02' OR po.OrderDate >= DateFrom) AND (DateTo < '1900-01-02' OR po.OrderDate < DATE_ADD(DateTo, INTERVAL 1 DAY)) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(po.PlantId, PlantId));
END //

DROP PROCEDURE IF EXISTS GetPurchaseOrderReason //
CREATE PROCEDURE GetPurchaseOrderReason(IN PurchaseOrderId CHAR(36))
BEGIN
    SELECT po.PurchaseOrderId, po.PONo, po.CancelReason FROM PurchaseOrder po WHERE po.PurchaseOrderId = PurchaseOrderId;
END //

DROP PROCEDURE IF EXISTS GetAmendLetterDetail //
CREATE PROCEDURE GetAmendLetterDetail(IN PurchaseOrderId CHAR(36))
BEGIN
    SELECT po.PurchaseOrderId, po.PONo, po.OrderDate, po.AmendNo, po.AmendDate, s.CustomerName AS SupplierName
    FROM PurchaseOrder po LEFT JOIN CustomerMaster s ON s.CustomerId = po.SupplierId WHERE po.PurchaseOrderId = PurchaseOrderId;
    SELECT i.ItemCode, i.ItemName, pi.Quantity, pi.Rate, pi.Quantity * pi.Rate AS Amount
    FROM PurchaseOrderItem pi JOIN ItemMaster i ON i.ItemId = pi.ItemId WHERE pi.PurchaseOrderId = PurchaseOrderId ORDER BY i.ItemName;
END //

DROP PROCEDURE IF EXISTS GetPurchaseOrderDetailsDownload //
CREATE PROCEDURE GetPurchaseOrderDetailsDownload(IN OrderStatus TINYINT(1), IN ShowAll TINYINT(1), IN CancelStatus TINYINT(1), IN ItemId CHAR(36), IN CustomerId CHAR(36),
    IN ItemName VARCHAR(200), IN DateFrom DATETIME, IN DateTo DATETIME, IN SeriesId INT, IN EntityId INT, IN PlantId VARCHAR(200), IN PurchaseOrderId CHAR(36))
BEGIN
    SELECT po.PONo, po.OrderDate, s.CustomerName AS SupplierName, i.ItemCode, i.ItemName, pi.Quantity, pi.ReceivedQty, pi.Rate, pi.Quantity * pi.Rate AS Amount, po.Status
    FROM PurchaseOrder po JOIN PurchaseOrderItem pi ON pi.PurchaseOrderId = po.PurchaseOrderId JOIN ItemMaster i ON i.ItemId = pi.ItemId
    LEFT JOIN CustomerMaster s ON s.CustomerId = po.SupplierId
    WHERE po.EntityId = EntityId AND ((OrderStatus = 1 AND po.Status = 'P') OR (ShowAll = 1 AND po.Status = 'R') OR (CancelStatus = 1 AND po.Status = 'C')
          OR (OrderStatus = 0 AND ShowAll = 0 AND CancelStatus = 0))
      AND (ItemId IS NULL OR ItemId = '00000000-0000-0000-0000-000000000000' OR pi.ItemId = ItemId) AND (CustomerId IS NULL OR CustomerId = '00000000-0000-0000-0000-000000000000' OR po.SupplierId = CustomerId) AND (PurchaseOrderId IS NULL OR PurchaseOrderId = '00000000-0000-0000-0000-000000000000' OR po.PurchaseOrderId = PurchaseOrderId)
      AND (ItemName IS NULL OR ItemName = '' OR i.ItemName LIKE CONCAT('%', ItemName, '%'))
      AND (SeriesId = 0 OR po.SeriesId = SeriesId) AND (DateFrom < '1900-01-02' OR po.OrderDate >= DateFrom) AND (DateTo < '1900-01-02' OR po.OrderDate < DATE_ADD(DateTo, INTERVAL 1 DAY)) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(po.PlantId, PlantId))
    ORDER BY po.OrderDate DESC, i.ItemName;
END //

DROP PROCEDURE IF EXISTS GetItem_PORegister //
CREATE PROCEDURE GetItem_PORegister(IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT DISTINCT i.ItemId, i.ItemCode, i.ItemName FROM PurchaseOrder po JOIN PurchaseOrderItem pi ON pi.PurchaseOrderId = po.PurchaseOrderId
    JOIN ItemMaster i ON i.ItemId = pi.ItemId WHERE po.EntityId = EntityId AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(po.PlantId, PlantId)) ORDER BY i.ItemName;
END //

DROP PROCEDURE IF EXISTS GetPONo //
CREATE PROCEDURE GetPONo(IN EntityId INT, IN PlantId VARCHAR(200), IN OrderDateFrom DATETIME, IN OrderDateTo DATETIME)
BEGIN
    SELECT po.PurchaseOrderId, po.PONo FROM PurchaseOrder po
    WHERE po.EntityId = EntityId AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(po.PlantId, PlantId)) AND (OrderDateFrom < '1900-01-02' OR po.OrderDate >= OrderDateFrom)
      AND (OrderDateTo < '1900-01-02' OR po.OrderDate < DATE_ADD(OrderDateTo, INTERVAL 1 DAY))
    ORDER BY po.OrderDate DESC;
END //

DROP PROCEDURE IF EXISTS GetPurchaseOrderItemDetails //
CREATE PROCEDURE GetPurchaseOrderItemDetails(IN PurchaseOrderId CHAR(36))
BEGIN
    SELECT pi.ItemId, i.ItemCode, i.ItemName, i.UOM, pi.Quantity, pi.ReceivedQty, pi.Quantity - pi.ReceivedQty AS PendingQty, pi.Rate
    FROM PurchaseOrderItem pi JOIN ItemMaster i ON i.ItemId = pi.ItemId WHERE pi.PurchaseOrderId = PurchaseOrderId ORDER BY i.ItemName;
END //

DELIMITER ;
