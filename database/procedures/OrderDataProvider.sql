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

-- Reports, charts and dashboards

DROP PROCEDURE IF EXISTS GetOrderStatusReport //
CREATE PROCEDURE GetOrderStatusReport(IN `CustomerOrderNo` VARCHAR(500),
    IN `CastingName` VARCHAR(500),
    IN `CastingId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `MoldLineId` CHAR(36),
    IN `Priority` INT,
    IN `SandTypeId` INT,
    IN `Core` INT,
    IN `SeriesId` INT,
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `IsDelivered` VARCHAR(500),
    IN `PageType` VARCHAR(500),
    IN `FromDate` VARCHAR(500),
    IN `ToDate` VARCHAR(500),
    IN `MetalType` VARCHAR(500),
    IN `MetalId` INT,
    IN `OStatus` VARCHAR(500),
    IN `PortCode` VARCHAR(500),
    IN `OrderApprovalRequire` TINYINT(1),
    IN `CustomerGroupId` CHAR(36))
BEGIN
    SELECT om.OrderUniqueId AS CustomerOrderId, om.CustomerOrderNo, DATE(om.OrderDate) AS OrderDate, cu.CustomerName, cm.CastingCode, cm.CastingName, mm.MetalName, DATE(ot.DeliveryDate) AS DeliveryDate, ot.Qty AS OrderQty, (SELECT IFNULL(SUM(d.Qty), 0) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0) AS DispatchQty, ot.Qty - (SELECT IFNULL(SUM(d.Qty), 0) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0) AS PendingQty, ot.Rate, ot.Weight
    FROM OrderMaster om JOIN OrderTrans ot ON ot.OrderID = om.OrderID LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = om.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(ot.MetalId, cm.MetalId)
    WHERE om.IsDeleted = 0 AND om.IsCancel = 0
      AND (IFNULL(CustomerOrderNo, '') = '' OR om.CustomerOrderNo LIKE CONCAT('%', CustomerOrderNo, '%'))
      AND (IFNULL(SeriesId, 0) = 0 OR om.SeriesId = SeriesId)
      AND (IFNULL(IsDelivered, 0) = 1 OR ot.Qty > (SELECT IFNULL(SUM(d.Qty), 0) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0))
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ot.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR om.CustomerId = CustomerId)
      AND om.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(om.PlantId, PlantId) > 0)
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR om.OrderDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR om.OrderDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY))
      AND (IFNULL(MetalType, '') = '' OR mm.MetalType = MetalType)
      AND (IFNULL(MetalId, 0) = 0 OR IFNULL(ot.MetalId, cm.MetalId) = MetalId)
    ORDER BY om.OrderDate, om.OrderID;
END //

DROP PROCEDURE IF EXISTS GetOrderStatusReportStock //
CREATE PROCEDURE GetOrderStatusReportStock(IN `CustomerOrderNo` VARCHAR(500),
    IN `CastingName` VARCHAR(500),
    IN `CastingId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `MoldLineId` CHAR(36),
    IN `Priority` INT,
    IN `SandTypeId` INT,
    IN `Core` INT,
    IN `SeriesId` INT,
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `IsDelivered` VARCHAR(500),
    IN `PageType` VARCHAR(500),
    IN `FromDate` VARCHAR(500),
    IN `ToDate` VARCHAR(500),
    IN `MetalType` VARCHAR(500),
    IN `MetalId` INT,
    IN `OStatus` VARCHAR(500),
    IN `PortCode` VARCHAR(500),
    IN `OrderApprovalRequire` TINYINT(1),
    IN `CustomerGroupId` CHAR(36))
BEGIN
    SELECT om.OrderUniqueId AS CustomerOrderId, om.CustomerOrderNo, DATE(om.OrderDate) AS OrderDate, cu.CustomerName, cm.CastingCode, cm.CastingName, mm.MetalName, DATE(ot.DeliveryDate) AS DeliveryDate, ot.Qty AS OrderQty, (SELECT IFNULL(SUM(d.Qty), 0) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0) AS DispatchQty, ot.Qty - (SELECT IFNULL(SUM(d.Qty), 0) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0) AS PendingQty, ot.Rate, ot.Weight, IFNULL((SELECT SUM(s.Qty) FROM CastingStock s WHERE s.CastingId = ot.CastingId AND s.EntityId = om.EntityId AND s.Stage = 'FG'), 0) AS Stock
    FROM OrderMaster om JOIN OrderTrans ot ON ot.OrderID = om.OrderID LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = om.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(ot.MetalId, cm.MetalId)
    WHERE om.IsDeleted = 0 AND om.IsCancel = 0
      AND (IFNULL(CustomerOrderNo, '') = '' OR om.CustomerOrderNo LIKE CONCAT('%', CustomerOrderNo, '%'))
      AND (IFNULL(SeriesId, 0) = 0 OR om.SeriesId = SeriesId)
      AND (IFNULL(IsDelivered, 0) = 1 OR ot.Qty > (SELECT IFNULL(SUM(d.Qty), 0) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0))
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ot.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR om.CustomerId = CustomerId)
      AND om.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(om.PlantId, PlantId) > 0)
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR om.OrderDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR om.OrderDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY))
      AND (IFNULL(MetalType, '') = '' OR mm.MetalType = MetalType)
      AND (IFNULL(MetalId, 0) = 0 OR IFNULL(ot.MetalId, cm.MetalId) = MetalId)
    ORDER BY om.OrderDate, om.OrderID;
END //

DROP PROCEDURE IF EXISTS GetPendingOrderDetails //
CREATE PROCEDURE GetPendingOrderDetails(IN `CustomerOrderNo` VARCHAR(500),
    IN `CastingName` VARCHAR(500),
    IN `CastingId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `MoldLineId` CHAR(36),
    IN `Priority` INT,
    IN `SandTypeId` INT,
    IN `Core` INT,
    IN `SeriesId` INT,
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `IsDelivered` VARCHAR(500),
    IN `PageType` VARCHAR(500),
    IN `FromDate` VARCHAR(500),
    IN `ToDate` VARCHAR(500),
    IN `MetalType` VARCHAR(500),
    IN `MetalId` INT,
    IN `UserId` INT,
    IN `PrintCustomerCode` INT)
BEGIN
    SELECT ROW_NUMBER() OVER (ORDER BY om.OrderDate, om.OrderID) AS SrNo, om.OrderUniqueId AS CustomerOrderId, om.CustomerOrderNo, cu.CustomerName, DATE_FORMAT(om.OrderDate, '%d-%m-%Y') AS OrderDate, DATE_FORMAT(ot.DeliveryDate, '%d-%m-%Y') AS DeliveryDate, ot.CastingId, cm.CastingName, cm.CastingCode, ot.OrderItemId AS SerialNo, cm.DrawingNo AS drawingNo, mm.MetalName AS MetalGrade, ot.Weight, ot.Qty AS RequiredQty, (SELECT IFNULL(SUM(d.Qty), 0) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0) AS Dispatchqty, ot.Qty - (SELECT IFNULL(SUM(d.Qty), 0) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0) AS PendingQty, ot.Qty * ot.Weight AS TotalOrderWeight, (SELECT IFNULL(SUM(d.Qty), 0) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0) * ot.Weight AS TotalDispatchWeight, (ot.Qty - (SELECT IFNULL(SUM(d.Qty), 0) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0)) * ot.Weight AS TotalPendingWeight, ot.Qty * ot.Rate AS TotalOrderValue, (SELECT IFNULL(SUM(d.Qty), 0) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0) * ot.Rate AS TotalDispatchValue, ot.Rate AS value, DATE_FORMAT(om.CustomerOrderDate, '%d-%m-%Y') AS PODATE
    FROM OrderMaster om JOIN OrderTrans ot ON ot.OrderID = om.OrderID LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = om.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(ot.MetalId, cm.MetalId)
    WHERE om.IsDeleted = 0 AND om.IsCancel = 0
      AND (IFNULL(CustomerOrderNo, '') = '' OR om.CustomerOrderNo LIKE CONCAT('%', CustomerOrderNo, '%'))
      AND (IFNULL(SeriesId, 0) = 0 OR om.SeriesId = SeriesId)
      AND (IFNULL(IsDelivered, 0) = 1 OR ot.Qty > (SELECT IFNULL(SUM(d.Qty), 0) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0))
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ot.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR om.CustomerId = CustomerId)
      AND om.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(om.PlantId, PlantId) > 0)
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR om.OrderDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR om.OrderDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY))
      AND (IFNULL(MetalType, '') = '' OR mm.MetalType = MetalType)
      AND (IFNULL(MetalId, 0) = 0 OR IFNULL(ot.MetalId, cm.MetalId) = MetalId)
    ORDER BY om.OrderDate, om.OrderID;
END //

DROP PROCEDURE IF EXISTS GetPendingOrderDispatchDetails //
CREATE PROCEDURE GetPendingOrderDispatchDetails(IN `CastingId` CHAR(36),
    IN `CustomerOrderId` CHAR(36),
    IN `SerialNo` INT)
BEGIN
    SELECT dm.DispatchSlipNo, DATE_FORMAT(dm.DispatchDate, '%d-%m-%Y') AS InvoiceDate, CAST(d.Qty AS CHAR) AS DispatchQty
    FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID JOIN OrderTrans ot ON ot.OrderID = d.OrderID AND ot.CastingId = d.CastingId
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0 AND d.CastingId = CastingId AND ot.OrderID = (SELECT o.OrderID FROM OrderMaster o WHERE o.OrderUniqueId = CustomerOrderId) AND (IFNULL(SerialNo, 0) = 0 OR ot.OrderItemId = SerialNo)
    ORDER BY dm.DispatchDate;
END //

DROP PROCEDURE IF EXISTS GetReadyForDispatchReport //
CREATE PROCEDURE GetReadyForDispatchReport(IN `CastingId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `UserId` INT,
    IN `PrintCustomerCode` INT)
BEGIN
    SELECT ROW_NUMBER() OVER (ORDER BY cu.CustomerName, cm.CastingName) AS SrNo, cu.CustomerName, cm.CastingName, cm.CastingCode, mm.MetalName, SUM(ot.Qty) AS TotalOrderQty, SUM((SELECT IFNULL(SUM(d.Qty), 0) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0)) AS TotalDispatchQty, SUM(ot.Qty - (SELECT IFNULL(SUM(d.Qty), 0) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0)) AS PendingQty, IFNULL((SELECT SUM(s.Qty) FROM CastingStock s WHERE s.CastingId = ot.CastingId AND s.EntityId = om.EntityId AND s.Stage = 'FG'), 0) AS ReadyQty, MAX(cm.NetWeight) AS PerPcWeight, ROUND(MAX(cm.NetWeight) * IFNULL((SELECT SUM(s.Qty) FROM CastingStock s WHERE s.CastingId = ot.CastingId AND s.EntityId = om.EntityId AND s.Stage = 'FG'), 0), 2) AS TotalWeight
    FROM OrderMaster om JOIN OrderTrans ot ON ot.OrderID = om.OrderID LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = om.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(ot.MetalId, cm.MetalId)
    WHERE om.IsDeleted = 0 AND om.IsCancel = 0
      AND ot.Qty > (SELECT IFNULL(SUM(d.Qty), 0) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ot.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR om.CustomerId = CustomerId)
      AND om.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(om.PlantId, PlantId) > 0)
    GROUP BY om.CustomerId, ot.CastingId, om.EntityId, cu.CustomerName, cm.CastingName, cm.CastingCode, mm.MetalName
    ORDER BY cu.CustomerName, cm.CastingName;
END //

DROP PROCEDURE IF EXISTS GetScheduleDeliveries //
CREATE PROCEDURE GetScheduleDeliveries(IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `OrderOrSchedule` TINYINT(1),
    IN `CustomerId` CHAR(36),
    IN `CastingId` CHAR(36),
    IN `CastingName` VARCHAR(500),
    IN `IsPending` TINYINT(1),
    IN `CustomerOrderID` CHAR(36),
    IN `DeliveryDateFrom` DATETIME,
    IN `DeliveryDateTo` DATETIME,
    IN `OrderApprovalRequire` TINYINT(1),
    IN `CustomerGroupId` CHAR(36))
BEGIN
    SELECT om.OrderUniqueId AS CustomerOrderId, om.CustomerOrderNo, DATE(om.OrderDate) AS OrderDate, cu.CustomerName, cm.CastingCode, cm.CastingName, mm.MetalName, DATE(ot.DeliveryDate) AS DeliveryDate, ot.Qty AS OrderQty, (SELECT IFNULL(SUM(d.Qty), 0) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0) AS DispatchQty, ot.Qty - (SELECT IFNULL(SUM(d.Qty), 0) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0) AS PendingQty, ot.Rate, ot.Weight
    FROM OrderMaster om JOIN OrderTrans ot ON ot.OrderID = om.OrderID LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = om.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(ot.MetalId, cm.MetalId)
    WHERE om.IsDeleted = 0 AND om.IsCancel = 0
      AND (IFNULL(CustomerOrderID, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR om.OrderUniqueId = CustomerOrderID)
      AND (IFNULL(DeliveryDateFrom, '0001-01-01') < '1901-01-01' OR ot.DeliveryDate >= DATE(DeliveryDateFrom))
      AND (IFNULL(DeliveryDateTo, '0001-01-01') < '1901-01-01' OR ot.DeliveryDate < DATE_ADD(DATE(DeliveryDateTo), INTERVAL 1 DAY))
      AND (IFNULL(IsPending, 0) = 0 OR ot.Qty > (SELECT IFNULL(SUM(d.Qty), 0) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0))
      AND om.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(om.PlantId, PlantId) > 0)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR om.CustomerId = CustomerId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ot.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
    ORDER BY ot.DeliveryDate;
END //

DROP PROCEDURE IF EXISTS GetDeliveryStatus //
CREATE PROCEDURE GetDeliveryStatus(IN `CastingId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `CastingName` VARCHAR(500),
    IN `CustomerOrderNumber` VARCHAR(500),
    IN `DispatchDateFrom` DATETIME,
    IN `DispatchDateTo` DATETIME,
    IN `OrderDateFrom` DATETIME,
    IN `OrderDateTo` DATETIME,
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT om.OrderUniqueId AS CustomerOrderId, om.CustomerOrderNo, DATE(om.OrderDate) AS OrderDate, cu.CustomerName, cm.CastingCode, cm.CastingName, mm.MetalName, DATE(ot.DeliveryDate) AS DeliveryDate, ot.Qty AS OrderQty, (SELECT IFNULL(SUM(d.Qty), 0) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0) AS DispatchQty, ot.Qty - (SELECT IFNULL(SUM(d.Qty), 0) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0) AS PendingQty, ot.Rate, ot.Weight
    FROM OrderMaster om JOIN OrderTrans ot ON ot.OrderID = om.OrderID LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = om.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(ot.MetalId, cm.MetalId)
    WHERE om.IsDeleted = 0 AND om.IsCancel = 0
      AND (IFNULL(CustomerOrderNumber, '') = '' OR om.CustomerOrderNo LIKE CONCAT('%', CustomerOrderNumber, '%'))
      AND (IFNULL(DispatchDateFrom, '0001-01-01') < '1901-01-01' OR EXISTS (SELECT 1 FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND m.DispatchDate >= DATE(DispatchDateFrom) AND (IFNULL(DispatchDateTo, '0001-01-01') < '1901-01-01' OR m.DispatchDate < DATE_ADD(DATE(DispatchDateTo), INTERVAL 1 DAY))))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ot.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR om.CustomerId = CustomerId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(DispatchDateFrom, '0001-01-01') < '1901-01-01' OR om.OrderDate >= DATE(DispatchDateFrom))
      AND (IFNULL(DispatchDateTo, '0001-01-01') < '1901-01-01' OR om.OrderDate < DATE_ADD(DATE(DispatchDateTo), INTERVAL 1 DAY))
      AND (IFNULL(OrderDateFrom, '0001-01-01') < '1901-01-01' OR om.OrderDate >= DATE(OrderDateFrom))
      AND (IFNULL(OrderDateTo, '0001-01-01') < '1901-01-01' OR om.OrderDate < DATE_ADD(DATE(OrderDateTo), INTERVAL 1 DAY))
      AND om.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(om.PlantId, PlantId) > 0)
    ORDER BY om.OrderDate;
END //

DROP PROCEDURE IF EXISTS CustomerOrderSplit //
CREATE PROCEDURE CustomerOrderSplit(IN `CastingName` VARCHAR(500),
    IN `CastingId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `FromDate` VARCHAR(500),
    IN `ToDate` VARCHAR(500),
    IN `OrderApprovalRequire` TINYINT(1))
BEGIN
    SELECT om.OrderUniqueId AS CustomerOrderId, om.CustomerOrderNo, DATE(om.OrderDate) AS OrderDate, cu.CustomerName, cm.CastingCode, cm.CastingName, mm.MetalName, DATE(ot.DeliveryDate) AS DeliveryDate, ot.Qty AS OrderQty, (SELECT IFNULL(SUM(d.Qty), 0) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0) AS DispatchQty, ot.Qty - (SELECT IFNULL(SUM(d.Qty), 0) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0) AS PendingQty, ot.Rate, ot.Weight, om.OrderUniqueId AS OrderTransId
    FROM OrderMaster om JOIN OrderTrans ot ON ot.OrderID = om.OrderID LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = om.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(ot.MetalId, cm.MetalId)
    WHERE om.IsDeleted = 0 AND om.IsCancel = 0
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ot.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR om.CustomerId = CustomerId)
      AND om.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(om.PlantId, PlantId) > 0)
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR om.OrderDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR om.OrderDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY))
    ORDER BY om.OrderDate;
END //

DROP PROCEDURE IF EXISTS GetPurchaseOrderData //
CREATE PROCEDURE GetPurchaseOrderData(IN `OrderTransId` CHAR(36))
BEGIN
    SELECT om.OrderUniqueId AS CustomerOrderId, om.CustomerOrderNo, DATE(om.OrderDate) AS OrderDate, cu.CustomerName, cm.CastingName, ot.Qty, ot.Rate, DATE(ot.DeliveryDate) AS DeliveryDate
    FROM OrderTrans ot JOIN OrderMaster om ON om.OrderID = ot.OrderID LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = om.CustomerId
    WHERE om.OrderUniqueId = OrderTransId;
END //

DROP PROCEDURE IF EXISTS GetCustomerOrderNo //
CREATE PROCEDURE GetCustomerOrderNo(IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `CustomerId` CHAR(36))
BEGIN
    SELECT DISTINCT om.CustomerOrderNo, om.OrderUniqueId AS CustomerOrderId FROM OrderMaster om
    WHERE om.IsDeleted = 0 AND om.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(om.PlantId, PlantId) > 0)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR om.CustomerId = CustomerId)
    ORDER BY om.CustomerOrderNo;
END //

DROP PROCEDURE IF EXISTS GetOrderNumber //
CREATE PROCEDURE GetOrderNumber(IN `PrintOrderNumber` TINYINT(1))
BEGIN
    SELECT om.CustomerOrderNo AS OrderNo, om.OrderUniqueId AS CustomerOrderId FROM OrderMaster om
    WHERE om.IsDeleted = 0 AND om.IsCancel = 0 AND (IFNULL(PrintOrderNumber, 0) = 0 OR IFNULL(om.CustomerOrderNo, '') <> '')
    ORDER BY om.OrderDate DESC;
END //

DROP PROCEDURE IF EXISTS GetPortCodeFromOrder //
CREATE PROCEDURE GetPortCodeFromOrder(IN `EntityId` INT)
BEGIN
    SELECT DISTINCT om.CondOfSupply AS PortCode FROM OrderMaster om WHERE om.IsDeleted = 0 AND om.EntityId = EntityId AND IFNULL(om.CondOfSupply, '') <> '' ORDER BY om.CondOfSupply;
END //

DROP PROCEDURE IF EXISTS OrderWiseStockReport //
CREATE PROCEDURE OrderWiseStockReport(IN `CustomerId` CHAR(36),
    IN `CastingName` VARCHAR(500),
    IN `CastingId` CHAR(36),
    IN `MetalId` INT,
    IN `ShowHeatWise` TINYINT(1),
    IN `ShowHeatCodeWise` TINYINT(1),
    IN `IsKgCheck` TINYINT(1),
    IN `OrderId` CHAR(36),
    IN `BatchId` INT,
    IN `PrintOrderNumber` TINYINT(1),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `HeatCode` VARCHAR(500))
BEGIN
    SELECT om.CustomerOrderNo, cu.CustomerName, cm.CastingCode, cm.CastingName, ot.Qty AS OrderQty, (SELECT IFNULL(SUM(d.Qty), 0) FROM DispatchTrans d JOIN DispatchMaster m ON m.DispatchID = d.DispatchID WHERE d.OrderID = om.OrderID AND d.CastingId = ot.CastingId AND m.IsDeleted = 0 AND m.IsCancel = 0) AS DispatchQty, IFNULL((SELECT SUM(s.Qty) FROM CastingStock s WHERE s.CastingId = ot.CastingId AND s.EntityId = om.EntityId AND (IFNULL(HeatCode, '') = '' OR s.HeatCode = HeatCode)), 0) AS StockQty
    FROM OrderMaster om JOIN OrderTrans ot ON ot.OrderID = om.OrderID LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = om.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = IFNULL(ot.MetalId, cm.MetalId)
    WHERE om.IsDeleted = 0 AND om.IsCancel = 0
      AND (IFNULL(OrderId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR om.OrderUniqueId = OrderId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR om.CustomerId = CustomerId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ot.CastingId = CastingId)
      AND (IFNULL(MetalId, 0) = 0 OR IFNULL(ot.MetalId, cm.MetalId) = MetalId)
      AND om.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(om.PlantId, PlantId) > 0)
    ORDER BY om.OrderDate;
END //

DROP PROCEDURE IF EXISTS GetMetalGrade //
CREATE PROCEDURE GetMetalGrade(IN `EntityId` INT,
    IN `MetalId` INT,
    IN `AssemblyNotFetch` INT,
    IN `MetalType` VARCHAR(500),
    IN `IsDeleted` INT)
BEGIN
    SELECT m.MetalId, m.MetalName, m.MetalType, m.IsDeleted FROM MetalMaster m
    WHERE m.EntityId = EntityId AND (IFNULL(MetalId, 0) = 0 OR m.MetalId = MetalId) AND (IFNULL(AssemblyNotFetch, 0) = 0 OR IFNULL(m.IsAssembly, 0) = 0)
      AND (IFNULL(MetalType, '') = '' OR m.MetalType = MetalType) AND (IFNULL(IsDeleted, 0) = 1 OR m.IsDeleted = 0)
    ORDER BY m.MetalName;
END //

DROP PROCEDURE IF EXISTS GetSeriesType_Reports //
CREATE PROCEDURE GetSeriesType_Reports(IN `PlantId` VARCHAR(500),
    IN `SeriesType` INT,
    IN `PageName` VARCHAR(500),
    IN `IsBlock` TINYINT(1))
BEGIN
    SELECT s.InvoiceSeriesName, s.SeriesId, s.IsDefault, s.IsRejection FROM InvoiceSeriesMaster s
    WHERE s.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR s.PlantId = 0 OR FIND_IN_SET(s.PlantId, PlantId) > 0)
      AND (IFNULL(SeriesType, 0) = 0 OR s.SeriesType = SeriesType) AND (IFNULL(IsBlock, 0) = 1 OR s.IsActive = 1)
    ORDER BY s.IsDefault DESC, s.InvoiceSeriesName;
END //

DELIMITER ;
