-- M8: the customer orders a molding entry pours against.
DELIMITER //

-- The casting's open order lines with what is already poured against them and what is still pending;
-- PlanQty is the plan's quantity for the casting when the entry follows a plan.
DROP PROCEDURE IF EXISTS FetchCustomerOrderDetailsForMolding //
CREATE PROCEDURE FetchCustomerOrderDetailsForMolding(IN CastingId CHAR(36), IN PlanMasterId BIGINT, IN PrintOrderNo TINYINT(1), IN MoldingEntryMasterId CHAR(36))
BEGIN
    SELECT t.CastingId AS CastingID, o.OrderUniqueId AS CustomerOrderId,
        IF(PrintOrderNo = 1, o.CustomerOrderNo, o.OaSRNo) AS CustomerOrderNo, t.OrderItemId AS OrderTranseId,
        IFNULL((SELECT SUM(p.PlanQty) FROM PlanningTrans p WHERE p.PlanMasterId = PlanMasterId AND p.CastingId = t.CastingId AND PlanMasterId > 0), t.Qty) AS PlanQty,
        IFNULL((SELECT SUM(d.Qty) FROM PouringDetail d WHERE d.DetailType = 'Order' AND d.ItemId = o.OrderUniqueId AND d.CastingId = t.CastingId), 0) AS AlreadyPouredQty,
        t.Qty - IFNULL((SELECT SUM(d.Qty) FROM PouringDetail d WHERE d.DetailType = 'Order' AND d.ItemId = o.OrderUniqueId AND d.CastingId = t.CastingId), 0) AS PendingQty,
        0 AS PourQty, 0 AS BatchStock, '' AS HeatCode
    FROM OrderMaster o JOIN OrderTrans t ON t.OrderID = o.OrderID
    WHERE t.CastingId = CastingId AND o.IsDeleted = 0 AND o.IsCancel = 0 AND o.IsShortClose = 0 AND t.IsShortClose = 0
    ORDER BY o.OrderDate, t.OrderItemId;
END //

DELIMITER ;
