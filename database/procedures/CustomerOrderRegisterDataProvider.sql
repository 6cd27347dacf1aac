DELIMITER //

DROP PROCEDURE IF EXISTS GetCastingNameForCustomerOrderRegister //
CREATE PROCEDURE GetCastingNameForCustomerOrderRegister(IN CustomerId CHAR(36),
    IN EntityId INT,
    IN PlantId VARCHAR(200))
BEGIN
    SELECT DISTINCT cm.CastingId, cm.CastingName, cm.CastingCode
    FROM OrderMaster o JOIN OrderTrans ot ON ot.OrderID = o.OrderID JOIN CastingMaster cm ON cm.CastingId = ot.CastingId
    WHERE o.IsDeleted = 0 AND o.EntityId = EntityId
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR o.CustomerId = CustomerId)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(o.PlantId, PlantId) > 0)
    ORDER BY cm.CastingName;
END //

DROP PROCEDURE IF EXISTS FetchItemDetails //
CREATE PROCEDURE FetchItemDetails(IN OrderID BIGINT)
BEGIN
    SELECT ot.OrderItemId, ot.CastingId, cm.CastingName, cm.CastingCode, m.MetalName, ot.Qty, ot.Rate, ot.Weight, ot.DeliveryDate, ot.IsShortClose,
           IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.OrderID = ot.OrderID AND d.CastingId = ot.CastingId AND dm.IsDeleted = 0 AND dm.IsCancel = 0), 0) AS DispatchedQty, ot.Qty - IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.OrderID = ot.OrderID AND d.CastingId = ot.CastingId AND dm.IsDeleted = 0 AND dm.IsCancel = 0), 0) AS PendingQty
    FROM OrderTrans ot LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId LEFT JOIN MetalMaster m ON m.MetalId = ot.MetalId
    WHERE ot.OrderID = OrderID ORDER BY ot.OrderItemId;
END //

DROP PROCEDURE IF EXISTS FetchOrderProcessDetails //
CREATE PROCEDURE FetchOrderProcessDetails(IN OrderID BIGINT)
BEGIN
    SELECT dm.DispatchID, dm.DispatchSlipNo, dm.DispatchDate, d.CastingId, cm.CastingName, d.HeatNo, d.Qty, d.Rate
    FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = d.CastingId
    WHERE d.OrderID = OrderID AND dm.IsDeleted = 0 ORDER BY dm.DispatchDate, d.DispatchTransId;
END //

DROP PROCEDURE IF EXISTS FetchRequirementDetail //
CREATE PROCEDURE FetchRequirementDetail(IN OrderID BIGINT)
BEGIN
    SELECT ot.OrderItemId, ot.CastingId, cm.CastingName, ot.Qty AS OrderQty, IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.OrderID = ot.OrderID AND d.CastingId = ot.CastingId AND dm.IsDeleted = 0 AND dm.IsCancel = 0), 0) AS DispatchedQty, ot.Qty - IFNULL((SELECT SUM(d.Qty) FROM DispatchTrans d JOIN DispatchMaster dm ON dm.DispatchID = d.DispatchID WHERE d.OrderID = ot.OrderID AND d.CastingId = ot.CastingId AND dm.IsDeleted = 0 AND dm.IsCancel = 0), 0) AS PendingQty,
           IFNULL((SELECT SUM(s.Qty) FROM CastingStock s WHERE s.CastingId = ot.CastingId AND s.Stage = 'FG'), 0) AS StockQty, ot.DeliveryDate
    FROM OrderTrans ot LEFT JOIN CastingMaster cm ON cm.CastingId = ot.CastingId
    WHERE ot.OrderID = OrderID AND ot.IsShortClose = 0 ORDER BY ot.DeliveryDate;
END //

DROP PROCEDURE IF EXISTS ShortCloseOrder //
CREATE PROCEDURE ShortCloseOrder(IN OrderID BIGINT,
    IN UserId INT,
    IN Reason VARCHAR(500))
BEGIN
    UPDATE OrderMaster o SET o.IsShortClose = 1, o.ShortCloseReason = Reason, o.ModifiedBy = UserId, o.ModifiedOn = NOW() WHERE o.OrderID = OrderID AND o.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS ShortCloseOrderServiceItem //
CREATE PROCEDURE ShortCloseOrderServiceItem(IN OrderID BIGINT,
    IN OrderItemId BIGINT,
    IN UserId INT)
BEGIN
    UPDATE OrderTrans ot SET ot.IsShortClose = 1 WHERE ot.OrderID = OrderID AND (IFNULL(OrderItemId, 0) = 0 OR ot.OrderItemId = OrderItemId);
END //

DROP PROCEDURE IF EXISTS ShortCloseOrderSetItem //
CREATE PROCEDURE ShortCloseOrderSetItem(IN OrderID BIGINT,
    IN OrderItemId BIGINT,
    IN UserId INT)
BEGIN
    UPDATE OrderTrans ot SET ot.IsShortClose = 1 WHERE ot.OrderID = OrderID AND (IFNULL(OrderItemId, 0) = 0 OR ot.OrderItemId = OrderItemId);
END //

DELIMITER ;
