DELIMITER //

DROP PROCEDURE IF EXISTS GetCastingRateHistory //
CREATE PROCEDURE GetCastingRateHistory(IN CastingId CHAR(36),
    IN CastingName VARCHAR(200),
    IN CustomerId CHAR(36),
    IN MetalId INT,
    IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN FromDate DATETIME,
    IN ToDate DATETIME)
BEGIN
    SELECT ot.CastingId, cm.CastingName, cm.CastingCode, o.CustomerId, c.CustomerName, ot.MetalId, m.MetalName, MIN(ot.Rate) AS MinRate, MAX(ot.Rate) AS MaxRate, (SELECT ot2.Rate FROM OrderTrans ot2 JOIN OrderMaster o2 ON o2.OrderID = ot2.OrderID WHERE o2.IsDeleted = 0 AND ot2.CastingId = ot.CastingId AND o2.CustomerId = o.CustomerId ORDER BY o2.OrderDate DESC, ot2.OrderItemId DESC LIMIT 1) AS CurrentRate, MAX(o.OrderDate) AS LastOrderDate, COUNT(*) AS OrderCount
    FROM OrderMaster o JOIN OrderTrans ot ON ot.OrderID = o.OrderID LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId LEFT JOIN CustomerMaster c ON c.CustomerId = o.CustomerId LEFT JOIN MetalMaster m ON m.MetalId = ot.MetalId
    WHERE o.IsDeleted = 0
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ot.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR o.CustomerId = CustomerId)
      AND (IFNULL(MetalId, 0) = 0 OR ot.MetalId = MetalId)
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR o.OrderDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR o.OrderDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY))
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND o.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(o.PlantId, PlantId) > 0)
    GROUP BY ot.CastingId, o.CustomerId, ot.MetalId
    ORDER BY cm.CastingName, c.CustomerName;
END //

DROP PROCEDURE IF EXISTS GetCastingRateHistorySub //
CREATE PROCEDURE GetCastingRateHistorySub(IN CastingId CHAR(36),
    IN CustomerId CHAR(36),
    IN MetalId INT,
    IN FromDate DATETIME,
    IN ToDate DATETIME)
BEGIN
    SELECT ot.CastingId, cm.CastingName, cm.CastingCode, o.CustomerId, c.CustomerName, ot.MetalId, m.MetalName, o.OrderID, o.OaSRNo, o.OrderDate, ot.Qty, ot.Rate
    FROM OrderMaster o JOIN OrderTrans ot ON ot.OrderID = o.OrderID LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId LEFT JOIN CustomerMaster c ON c.CustomerId = o.CustomerId LEFT JOIN MetalMaster m ON m.MetalId = ot.MetalId
    WHERE o.IsDeleted = 0
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ot.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR o.CustomerId = CustomerId)
      AND (IFNULL(MetalId, 0) = 0 OR ot.MetalId = MetalId)
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR o.OrderDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR o.OrderDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY))
    ORDER BY o.OrderDate DESC, ot.OrderItemId DESC;
END //

DROP PROCEDURE IF EXISTS GetCastingRateHistoryViewReport //
CREATE PROCEDURE GetCastingRateHistoryViewReport(IN CastingId CHAR(36),
    IN CastingName VARCHAR(200),
    IN CustomerId CHAR(36),
    IN MetalId INT,
    IN ShowHistory TINYINT(1),
    IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN FromDate DATETIME,
    IN ToDate DATETIME)
BEGIN
    SELECT ot.CastingId, cm.CastingName, cm.CastingCode, o.CustomerId, c.CustomerName, ot.MetalId, m.MetalName, o.OrderID, o.OaSRNo, o.OrderDate, ot.Qty, ot.Rate
    FROM OrderMaster o JOIN OrderTrans ot ON ot.OrderID = o.OrderID LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId LEFT JOIN CustomerMaster c ON c.CustomerId = o.CustomerId LEFT JOIN MetalMaster m ON m.MetalId = ot.MetalId
    WHERE o.IsDeleted = 0
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ot.CastingId = CastingId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR o.CustomerId = CustomerId)
      AND (IFNULL(MetalId, 0) = 0 OR ot.MetalId = MetalId)
      AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR o.OrderDate >= DATE(FromDate))
      AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR o.OrderDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY))
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND o.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(o.PlantId, PlantId) > 0)
      AND (IFNULL(ShowHistory, 0) = 1 OR ot.OrderItemId = (SELECT ot2.OrderItemId FROM OrderTrans ot2 JOIN OrderMaster o2 ON o2.OrderID = ot2.OrderID WHERE o2.IsDeleted = 0 AND ot2.CastingId = ot.CastingId AND o2.CustomerId = o.CustomerId ORDER BY o2.OrderDate DESC, ot2.OrderItemId DESC LIMIT 1))
    ORDER BY cm.CastingName, c.CustomerName, o.OrderDate DESC;
END //

DELIMITER ;
