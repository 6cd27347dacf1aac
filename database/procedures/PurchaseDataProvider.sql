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

-- Reports, charts and dashboards (M10)
DELIMITER //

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
    SELECT ROW_NUMBER() OVER (ORDER BY pom.OrderDate, pom.PONo) AS SrNo, su.CustomerName, pom.PONo AS PONO, DATE_FORMAT(pom.OrderDate, '%d-%m-%Y') AS OrderDate, pim.ItemCode, pim.ItemName, um.UOM, pot.Qty AS OrderQuantity, IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE g.SupplierId = pom.SupplierId AND gi.PurchaseItemId = pot.PurchaseItemId AND g.EntityId = pom.EntityId AND g.GRNDate >= DATE(pom.OrderDate)), 0) AS ReceivedQty, pot.Qty - IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE g.SupplierId = pom.SupplierId AND gi.PurchaseItemId = pot.PurchaseItemId AND g.EntityId = pom.EntityId AND g.GRNDate >= DATE(pom.OrderDate)), 0) AS PendingQty, ROUND((pot.Qty - IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE g.SupplierId = pom.SupplierId AND gi.PurchaseItemId = pot.PurchaseItemId AND g.EntityId = pom.EntityId AND g.GRNDate >= DATE(pom.OrderDate)), 0)) * pot.Rate, 2) AS PendingValue, pot.Rate AS Rates, DATE(pom.OrderDate) AS DeliveryDate, DATE(pom.OrderDate) AS `Date`, IFNULL((SELECT SUM(s.BatchStock) FROM ItemBatchStock s WHERE s.PurchaseItemId = pot.PurchaseItemId AND s.EntityId = pom.EntityId), 0) AS Stock, pom.PurchaseOrderId
    FROM PurchaseOrderMaster pom JOIN PurchaseOrderTrans pot ON pot.PurchaseOrderId = pom.PurchaseOrderId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = pot.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = pom.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = IFNULL(pot.UOMId, pim.UOMId) LEFT JOIN PurchaseItemGroup pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemType pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
    WHERE pom.IsDeleted = 0 AND pom.IsCancel = 0
      AND (IFNULL(POStatus, '') = '' OR (POStatus = 'Open' AND pom.IsClosed = 0) OR (POStatus = 'Closed' AND pom.IsClosed = 1))
      AND (IFNULL(IsPendingInward, 0) = 0 OR pot.Qty > IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE g.SupplierId = pom.SupplierId AND gi.PurchaseItemId = pot.PurchaseItemId AND g.EntityId = pom.EntityId AND g.GRNDate >= DATE(pom.OrderDate)), 0))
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
    SELECT ROW_NUMBER() OVER (ORDER BY pim.ItemName) AS SrNo, pim.ItemCode, pim.ItemName, um.UOM, SUM(pot.Qty) AS OrderQuantity, SUM(IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE g.SupplierId = pom.SupplierId AND gi.PurchaseItemId = pot.PurchaseItemId AND g.EntityId = pom.EntityId AND g.GRNDate >= DATE(pom.OrderDate)), 0)) AS ReceivedQty, SUM(pot.Qty - IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE g.SupplierId = pom.SupplierId AND gi.PurchaseItemId = pot.PurchaseItemId AND g.EntityId = pom.EntityId AND g.GRNDate >= DATE(pom.OrderDate)), 0)) AS PendingQty, ROUND(SUM(pot.Qty * pot.Rate), 2) AS Amount, '' AS FilePath, pot.PurchaseItemId
    FROM PurchaseOrderMaster pom JOIN PurchaseOrderTrans pot ON pot.PurchaseOrderId = pom.PurchaseOrderId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = pot.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = pom.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = IFNULL(pot.UOMId, pim.UOMId) LEFT JOIN PurchaseItemGroup pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemType pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
    WHERE pom.IsDeleted = 0 AND pom.IsCancel = 0
      AND (IFNULL(POStatus, '') = '' OR (POStatus = 'Open' AND pom.IsClosed = 0) OR (POStatus = 'Closed' AND pom.IsClosed = 1))
      AND (IFNULL(IsPendingInward, 0) = 0 OR pot.Qty > IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE g.SupplierId = pom.SupplierId AND gi.PurchaseItemId = pot.PurchaseItemId AND g.EntityId = pom.EntityId AND g.GRNDate >= DATE(pom.OrderDate)), 0))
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
    FROM PurchaseOrderMaster pom JOIN PurchaseOrderTrans pot ON pot.PurchaseOrderId = pom.PurchaseOrderId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = pot.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = pom.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = IFNULL(pot.UOMId, pim.UOMId) LEFT JOIN PurchaseItemGroup pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemType pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
    WHERE pom.IsDeleted = 0 AND pom.IsCancel = 0
      AND (IFNULL(POStatus, '') = '' OR (POStatus = 'Open' AND pom.IsClosed = 0) OR (POStatus = 'Closed' AND pom.IsClosed = 1))
      AND (IFNULL(IsPendingInward, 0) = 0 OR pot.Qty > IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE g.SupplierId = pom.SupplierId AND gi.PurchaseItemId = pot.PurchaseItemId AND g.EntityId = pom.EntityId AND g.GRNDate >= DATE(pom.OrderDate)), 0))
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
    SELECT pom.PONo, DATE(pom.OrderDate) AS OrderDate, su.CustomerName AS SupplierName, pim.ItemCode, pim.ItemName, pot.Qty AS OrderQty, IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE g.SupplierId = pom.SupplierId AND gi.PurchaseItemId = pot.PurchaseItemId AND g.EntityId = pom.EntityId AND g.GRNDate >= DATE(pom.OrderDate)), 0) AS ReceivedQty, IFNULL((SELECT SUM(r.Qty) FROM RawMaterialRejection r WHERE r.SupplierId = pom.SupplierId AND r.PurchaseItemId = pot.PurchaseItemId AND r.EntityId = pom.EntityId), 0) AS ReturnQty
    FROM PurchaseOrderMaster pom JOIN PurchaseOrderTrans pot ON pot.PurchaseOrderId = pom.PurchaseOrderId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = pot.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = pom.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = IFNULL(pot.UOMId, pim.UOMId) LEFT JOIN PurchaseItemGroup pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemType pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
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
    SELECT pom.SupplierId AS CustomerId, su.CustomerName, pom.PurchaseOrderId, pom.PONo, DATE_FORMAT(pom.OrderDate, '%d-%m-%Y') AS PODate, DATE_FORMAT(pom.OrderDate, '%d-%m-%Y') AS DeliveryDate, pim.ItemCode, pim.ItemName, pot.Qty AS POQty, IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE g.SupplierId = pom.SupplierId AND gi.PurchaseItemId = pot.PurchaseItemId AND g.EntityId = pom.EntityId AND g.GRNDate >= DATE(pom.OrderDate)), 0) AS ReceivedQty, pot.Qty - IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE g.SupplierId = pom.SupplierId AND gi.PurchaseItemId = pot.PurchaseItemId AND g.EntityId = pom.EntityId AND g.GRNDate >= DATE(pom.OrderDate)), 0) AS PendingQty, um.UOM
    FROM PurchaseOrderMaster pom JOIN PurchaseOrderTrans pot ON pot.PurchaseOrderId = pom.PurchaseOrderId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = pot.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = pom.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = IFNULL(pot.UOMId, pim.UOMId) LEFT JOIN PurchaseItemGroup pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemType pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
    WHERE pom.IsDeleted = 0 AND pom.IsCancel = 0
      AND pom.IsClosed = 0
      AND pot.Qty > IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE g.SupplierId = pom.SupplierId AND gi.PurchaseItemId = pot.PurchaseItemId AND g.EntityId = pom.EntityId AND g.GRNDate >= DATE(pom.OrderDate)), 0)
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
    SELECT pom.SupplierId AS CustomerId, su.CustomerName, pom.PurchaseOrderId, pom.PONo, DATE_FORMAT(pom.OrderDate, '%d-%m-%Y') AS PODate, DATE_FORMAT(pom.OrderDate, '%d-%m-%Y') AS DeliveryDate, pim.ItemCode, pim.ItemName, pot.Qty AS POQty, IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE g.SupplierId = pom.SupplierId AND gi.PurchaseItemId = pot.PurchaseItemId AND g.EntityId = pom.EntityId AND g.GRNDate >= DATE(pom.OrderDate)), 0) AS ReceivedQty, pot.Qty - IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE g.SupplierId = pom.SupplierId AND gi.PurchaseItemId = pot.PurchaseItemId AND g.EntityId = pom.EntityId AND g.GRNDate >= DATE(pom.OrderDate)), 0) AS PendingQty, um.UOM
    FROM PurchaseOrderMaster pom JOIN PurchaseOrderTrans pot ON pot.PurchaseOrderId = pom.PurchaseOrderId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = pot.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = pom.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = IFNULL(pot.UOMId, pim.UOMId) LEFT JOIN PurchaseItemGroup pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemType pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
    WHERE pom.IsDeleted = 0 AND pom.IsCancel = 0
      AND pom.IsClosed = 0
      AND pot.Qty > IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE g.SupplierId = pom.SupplierId AND gi.PurchaseItemId = pot.PurchaseItemId AND g.EntityId = pom.EntityId AND g.GRNDate >= DATE(pom.OrderDate)), 0)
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
    SELECT pim.ItemCode, pim.ItemName, pig.GroupName, '' AS SubGroupName, pit.ItemType, su.CustomerName, pom.PONo, DATE(pom.OrderDate) AS OrderDate, pot.Rate AS LastRate
    FROM PurchaseOrderMaster pom JOIN PurchaseOrderTrans pot ON pot.PurchaseOrderId = pom.PurchaseOrderId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = pot.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = pom.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = IFNULL(pot.UOMId, pim.UOMId) LEFT JOIN PurchaseItemGroup pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemType pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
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
    SELECT pim.ItemCode, pim.ItemName, pig.GroupName, '' AS SubGroupName, pit.ItemType, su.CustomerName, SUM(gi.Qty) AS Qty, ROUND(SUM(gi.Qty * gi.Rate) / NULLIF(SUM(gi.Qty), 0), 4) AS AvgRate, ROUND(SUM(gi.Qty * gi.Rate), 2) AS Amount
    FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = gi.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = g.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = pim.UOMId LEFT JOIN PurchaseItemGroup pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemType pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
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
    GROUP BY pim.ItemCode, pim.ItemName, pig.GroupName, pit.ItemType, su.CustomerName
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
    FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = gi.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = g.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = pim.UOMId LEFT JOIN PurchaseItemGroup pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemType pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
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
    FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = gi.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = g.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = pim.UOMId LEFT JOIN PurchaseItemGroup pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemType pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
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
    FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = gi.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = g.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = pim.UOMId LEFT JOIN PurchaseItemGroup pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemType pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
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
    FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = gi.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = g.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = pim.UOMId LEFT JOIN PurchaseItemGroup pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemType pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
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
