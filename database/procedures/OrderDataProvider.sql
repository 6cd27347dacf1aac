DELIMITER //

DROP PROCEDURE IF EXISTS GetOrderDetails //
CREATE PROCEDURE GetOrderDetails(IN PageNumber INT,
    IN PageSize INT,
    IN InitialLoad INT,
    IN CastingId CHAR(36),
    IN CustomerId CHAR(36),
    IN CustomerOrderNo VARCHAR(200),
    IN OrderID BIGINT,
    IN CastingName VARCHAR(200),
    IN OtherName VARCHAR(200),
    IN StartDate DATETIME,
    IN EndDate DATETIME,
    IN OrderStatus INT,
    IN IsAll TINYINT(1),
    IN Active TINYINT(1),
    IN Cancel TINYINT(1),
    IN SeriesId INT,
    IN OaSRNo VARCHAR(200),
    IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN PageName VARCHAR(200),
    IN CondOfSupply INT,
    IN MetalId INT)
BEGIN
    DECLARE lim BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0, 18446744073709551615, PageSize);
    DECLARE off BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0 OR IFNULL(PageNumber, 0) <= 1, 0, (PageNumber - 1) * PageSize);
    SELECT o.OrderID, o.OrderUniqueId, o.OaSRNo, o.OrderDate, o.CustomerId, c.CustomerName, c.CustomerCode, o.CustomerOrderNo, o.CustomerOrderDate,
           o.SeriesId, o.CondOfSupply, o.OrderStatus, o.IsBlock, o.IsCancel, o.IsShortClose, o.Remarks, ot.OrderItemId, ot.CastingId, cm.CastingName, cm.CastingCode,
           cm.OtherName, ot.MetalId, m.MetalName, ot.Qty, ot.Rate, ot.Weight, ot.DeliveryDate, IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.OrderID = ot.OrderID AND d.CastingId = ot.CastingId AND dm.IsDeleted = 0 AND dm.IsCancel = 0), 0) AS DispatchedQty, ot.Qty - IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.OrderID = ot.OrderID AND d.CastingId = ot.CastingId AND dm.IsDeleted = 0 AND dm.IsCancel = 0), 0) AS PendingQty
    FROM OrderMaster o
    JOIN OrderTrans ot ON ot.OrderID = o.OrderID
    LEFT JOIN CustomerMaster c ON c.CustomerId = o.CustomerId
    LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId
    LEFT JOIN MetalMaster m ON m.MetalId = ot.MetalId
    WHERE o.IsDeleted = 0
      AND o.EntityId = EntityId
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ot.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR o.CustomerId = CustomerId)
      AND (IFNULL(CustomerOrderNo, '') = '' OR o.CustomerOrderNo LIKE CONCAT('%', CustomerOrderNo, '%'))
      AND (IFNULL(OrderID, 0) = 0 OR o.OrderID = OrderID)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(OtherName, '') = '' OR cm.OtherName LIKE CONCAT('%', OtherName, '%'))
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR o.OrderDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR o.OrderDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(OrderStatus, 0) = 0 OR (OrderStatus = 1 AND o.IsShortClose = 0 AND ot.Qty - IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.OrderID = ot.OrderID AND d.CastingId = ot.CastingId AND dm.IsDeleted = 0 AND dm.IsCancel = 0), 0) > 0) OR (OrderStatus = 2 AND (o.IsShortClose = 1 OR ot.Qty - IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.OrderID = ot.OrderID AND d.CastingId = ot.CastingId AND dm.IsDeleted = 0 AND dm.IsCancel = 0), 0) <= 0)))
      AND (IFNULL(IsAll, 0) = 1 OR (IFNULL(Cancel, 0) = 1 AND o.IsCancel = 1) OR (IFNULL(Cancel, 0) = 0 AND o.IsCancel = 0 AND o.IsBlock = IF(IFNULL(Active, 1) = 1, 0, 1)))
      AND (IFNULL(SeriesId, 0) = 0 OR o.SeriesId = SeriesId)
      AND (IFNULL(OaSRNo, '') = '' OR o.OaSRNo LIKE CONCAT('%', OaSRNo, '%'))
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(o.PlantId, PlantId) > 0)
      AND (IFNULL(CondOfSupply, 0) = 0 OR o.CondOfSupply = CondOfSupply)
      AND (IFNULL(MetalId, 0) = 0 OR ot.MetalId = MetalId)
    ORDER BY o.OrderDate DESC, o.OrderID DESC, ot.OrderItemId
    LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetOrderDetailsTotalRecords //
CREATE PROCEDURE GetOrderDetailsTotalRecords(IN CastingId CHAR(36),
    IN CustomerId CHAR(36),
    IN CustomerOrderNo VARCHAR(200),
    IN OrderID BIGINT,
    IN CastingName VARCHAR(200),
    IN OtherName VARCHAR(200),
    IN StartDate DATETIME,
    IN EndDate DATETIME,
    IN OrderStatus INT,
    IN IsAll TINYINT(1),
    IN Active TINYINT(1),
    IN Cancel TINYINT(1),
    IN SeriesId INT,
    IN OaSRNo VARCHAR(200),
    IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN PageName VARCHAR(200),
    IN CondOfSupply INT,
    IN MetalId INT)
BEGIN
    SELECT COUNT(*)
    FROM OrderMaster o
    JOIN OrderTrans ot ON ot.OrderID = o.OrderID
    LEFT JOIN CustomerMaster c ON c.CustomerId = o.CustomerId
    LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId
    LEFT JOIN MetalMaster m ON m.MetalId = ot.MetalId
    WHERE o.IsDeleted = 0
      AND o.EntityId = EntityId
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ot.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR o.CustomerId = CustomerId)
      AND (IFNULL(CustomerOrderNo, '') = '' OR o.CustomerOrderNo LIKE CONCAT('%', CustomerOrderNo, '%'))
      AND (IFNULL(OrderID, 0) = 0 OR o.OrderID = OrderID)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(OtherName, '') = '' OR cm.OtherName LIKE CONCAT('%', OtherName, '%'))
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR o.OrderDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR o.OrderDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(OrderStatus, 0) = 0 OR (OrderStatus = 1 AND o.IsShortClose = 0 AND ot.Qty - IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.OrderID = ot.OrderID AND d.CastingId = ot.CastingId AND dm.IsDeleted = 0 AND dm.IsCancel = 0), 0) > 0) OR (OrderStatus = 2 AND (o.IsShortClose = 1 OR ot.Qty - IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.OrderID = ot.OrderID AND d.CastingId = ot.CastingId AND dm.IsDeleted = 0 AND dm.IsCancel = 0), 0) <= 0)))
      AND (IFNULL(IsAll, 0) = 1 OR (IFNULL(Cancel, 0) = 1 AND o.IsCancel = 1) OR (IFNULL(Cancel, 0) = 0 AND o.IsCancel = 0 AND o.IsBlock = IF(IFNULL(Active, 1) = 1, 0, 1)))
      AND (IFNULL(SeriesId, 0) = 0 OR o.SeriesId = SeriesId)
      AND (IFNULL(OaSRNo, '') = '' OR o.OaSRNo LIKE CONCAT('%', OaSRNo, '%'))
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(o.PlantId, PlantId) > 0)
      AND (IFNULL(CondOfSupply, 0) = 0 OR o.CondOfSupply = CondOfSupply)
      AND (IFNULL(MetalId, 0) = 0 OR ot.MetalId = MetalId);
END //

DROP PROCEDURE IF EXISTS GetOrderDetailsDownload //
CREATE PROCEDURE GetOrderDetailsDownload(IN CastingId CHAR(36),
    IN CustomerId CHAR(36),
    IN CustomerOrderNo VARCHAR(200),
    IN OrderID BIGINT,
    IN CastingName VARCHAR(200),
    IN OtherName VARCHAR(200),
    IN StartDate DATETIME,
    IN EndDate DATETIME,
    IN OrderStatus INT,
    IN IsAll TINYINT(1),
    IN Active TINYINT(1),
    IN Cancel TINYINT(1),
    IN SeriesId INT,
    IN OaSRNo VARCHAR(200),
    IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN PageName VARCHAR(200),
    IN CondOfSupply INT,
    IN MetalId INT)
BEGIN
    SELECT o.OrderID, o.OrderUniqueId, o.OaSRNo, o.OrderDate, o.CustomerId, c.CustomerName, c.CustomerCode, o.CustomerOrderNo, o.CustomerOrderDate,
           o.SeriesId, o.CondOfSupply, o.OrderStatus, o.IsBlock, o.IsCancel, o.IsShortClose, o.Remarks, ot.OrderItemId, ot.CastingId, cm.CastingName, cm.CastingCode,
           cm.OtherName, ot.MetalId, m.MetalName, ot.Qty, ot.Rate, ot.Weight, ot.DeliveryDate, IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.OrderID = ot.OrderID AND d.CastingId = ot.CastingId AND dm.IsDeleted = 0 AND dm.IsCancel = 0), 0) AS DispatchedQty, ot.Qty - IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.OrderID = ot.OrderID AND d.CastingId = ot.CastingId AND dm.IsDeleted = 0 AND dm.IsCancel = 0), 0) AS PendingQty
    FROM OrderMaster o
    JOIN OrderTrans ot ON ot.OrderID = o.OrderID
    LEFT JOIN CustomerMaster c ON c.CustomerId = o.CustomerId
    LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId
    LEFT JOIN MetalMaster m ON m.MetalId = ot.MetalId
    WHERE o.IsDeleted = 0
      AND o.EntityId = EntityId
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ot.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR o.CustomerId = CustomerId)
      AND (IFNULL(CustomerOrderNo, '') = '' OR o.CustomerOrderNo LIKE CONCAT('%', CustomerOrderNo, '%'))
      AND (IFNULL(OrderID, 0) = 0 OR o.OrderID = OrderID)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(OtherName, '') = '' OR cm.OtherName LIKE CONCAT('%', OtherName, '%'))
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR o.OrderDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR o.OrderDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(OrderStatus, 0) = 0 OR (OrderStatus = 1 AND o.IsShortClose = 0 AND ot.Qty - IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.OrderID = ot.OrderID AND d.CastingId = ot.CastingId AND dm.IsDeleted = 0 AND dm.IsCancel = 0), 0) > 0) OR (OrderStatus = 2 AND (o.IsShortClose = 1 OR ot.Qty - IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.OrderID = ot.OrderID AND d.CastingId = ot.CastingId AND dm.IsDeleted = 0 AND dm.IsCancel = 0), 0) <= 0)))
      AND (IFNULL(IsAll, 0) = 1 OR (IFNULL(Cancel, 0) = 1 AND o.IsCancel = 1) OR (IFNULL(Cancel, 0) = 0 AND o.IsCancel = 0 AND o.IsBlock = IF(IFNULL(Active, 1) = 1, 0, 1)))
      AND (IFNULL(SeriesId, 0) = 0 OR o.SeriesId = SeriesId)
      AND (IFNULL(OaSRNo, '') = '' OR o.OaSRNo LIKE CONCAT('%', OaSRNo, '%'))
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(o.PlantId, PlantId) > 0)
      AND (IFNULL(CondOfSupply, 0) = 0 OR o.CondOfSupply = CondOfSupply)
      AND (IFNULL(MetalId, 0) = 0 OR ot.MetalId = MetalId)
    ORDER BY o.OrderDate DESC, o.OrderID DESC, ot.OrderItemId;
END //

DROP PROCEDURE IF EXISTS GetOrderImage //
CREATE PROCEDURE GetOrderImage(IN OrderID BIGINT)
BEGIN
    SELECT o.OrderID, o.ImagePath FROM OrderMaster o WHERE o.OrderID = OrderID AND o.ImagePath IS NOT NULL;
END //

DROP PROCEDURE IF EXISTS GetShowReason //
CREATE PROCEDURE GetShowReason(IN OrderID BIGINT)
BEGIN
    SELECT o.OrderID, o.OaSRNo, o.ShortCloseReason AS Reason, o.IsShortClose FROM OrderMaster o WHERE o.OrderID = OrderID;
END //

DROP PROCEDURE IF EXISTS GetDepartmentUserWise //
CREATE PROCEDURE GetDepartmentUserWise(IN UserId INT)
BEGIN
    SELECT u.DepartmentId, u.DepartmentName FROM UserDepartment u WHERE u.UserId = UserId ORDER BY u.DepartmentName;
END //

DROP PROCEDURE IF EXISTS GerOrderRepoertDetail //
CREATE PROCEDURE GerOrderRepoertDetail(IN OrderID BIGINT)
BEGIN
    SELECT o.*, c.CustomerName, c.CustomerCode, c.GST, co.NameOfOrganization, co.Address AS CompanyAddress
    FROM OrderMaster o LEFT JOIN CustomerMaster c ON c.CustomerId = o.CustomerId LEFT JOIN CompanyMaster co ON co.EntityId = o.EntityId
    WHERE o.OrderID = OrderID;
    SELECT ot.OrderItemId, ot.CastingId, cm.CastingName, cm.CastingCode, m.MetalName, ot.Qty, ot.Rate, ot.Weight, ot.Qty * ot.Rate AS Amount, ot.DeliveryDate
    FROM OrderTrans ot LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId LEFT JOIN MetalMaster m ON m.MetalId = ot.MetalId
    WHERE ot.OrderID = OrderID ORDER BY ot.OrderItemId;
END //

DROP PROCEDURE IF EXISTS CheckOrderPlacedForSchedule //
CREATE PROCEDURE CheckOrderPlacedForSchedule(IN OrderID BIGINT)
BEGIN
    SELECT COUNT(*) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.OrderID = OrderID AND dm.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS CheckOrderPlacedForCasting //
CREATE PROCEDURE CheckOrderPlacedForCasting(IN OrderID BIGINT)
BEGIN
    SELECT COUNT(*) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.OrderID = OrderID AND dm.IsDeleted = 0 AND dm.IsCancel = 0;
END //

DROP PROCEDURE IF EXISTS GetDispatchForOrder //
CREATE PROCEDURE GetDispatchForOrder(IN OrderID BIGINT)
BEGIN
    SELECT dm.DispatchID, dm.DispatchSlipNo, dm.DispatchDate, d.CastingId, cm.CastingName, d.HeatNo, d.Qty
    FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = d.CastingId
    WHERE d.OrderID = OrderID AND dm.IsDeleted = 0 ORDER BY dm.DispatchDate;
END //

DROP PROCEDURE IF EXISTS DeleteFromOrderMaster //
CREATE PROCEDURE DeleteFromOrderMaster(IN OrderID BIGINT,
    IN UserId INT,
    IN DeletedOn DATETIME)
BEGIN
    UPDATE OrderMaster o SET o.IsDeleted = 1, o.DeletedBy = UserId, o.DeletedOn = DeletedOn WHERE o.OrderID = OrderID AND o.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS UnblockFromOrderMaster //
CREATE PROCEDURE UnblockFromOrderMaster(IN OrderID BIGINT,
    IN UserId INT,
    IN DeletedOn DATETIME)
BEGIN
    UPDATE OrderMaster o SET o.IsBlock = 1 - o.IsBlock, o.ModifiedBy = UserId, o.ModifiedOn = DeletedOn WHERE o.OrderID = OrderID AND o.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS GetOrderDetail //
CREATE PROCEDURE GetOrderDetail(IN OrderID BIGINT)
BEGIN
    SELECT o.OrderID, o.OrderUniqueId, o.EntityId, o.PlantId, o.SeriesId, o.OaSRNo, o.OrderDate, o.CustomerId, c.CustomerName, o.CustomerOrderNo,
           o.CustomerOrderDate, o.CondOfSupply, o.Remarks, o.IsBlock, o.IsCancel, o.IsShortClose
    FROM OrderMaster o LEFT JOIN CustomerMaster c ON c.CustomerId = o.CustomerId WHERE o.OrderID = OrderID AND o.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS GetOrderItemDetail //
CREATE PROCEDURE GetOrderItemDetail(IN OrderID BIGINT)
BEGIN
    SELECT ot.OrderItemId, ot.OrderID, ot.CastingId, cm.CastingName, cm.CastingCode, ot.MetalId, m.MetalName, ot.Qty, ot.Rate, ot.Weight, ot.DeliveryDate,
           IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.OrderID = ot.OrderID AND d.CastingId = ot.CastingId AND dm.IsDeleted = 0 AND dm.IsCancel = 0), 0) AS DispatchedQty
    FROM OrderTrans ot LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId LEFT JOIN MetalMaster m ON m.MetalId = ot.MetalId
    WHERE ot.OrderID = OrderID ORDER BY ot.OrderItemId;
END //

DELIMITER ;
