DELIMITER //

DROP PROCEDURE IF EXISTS GetCountSendMessage //
CREATE PROCEDURE GetCountSendMessage(IN EntityId INT)
BEGIN
    SELECT COUNT(*) AS `Count` FROM WhatsappMessage_Log l WHERE l.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS InsertWhatsappMessage_Log //
CREATE PROCEDURE InsertWhatsappMessage_Log(IN TemplateName VARCHAR(200), IN MobileNo VARCHAR(50), IN UserName VARCHAR(200),
    IN ReasonPhrase VARCHAR(500), IN StatusCode INT, IN EntityId INT, IN TemplateId VARCHAR(200))
BEGIN
    INSERT INTO WhatsappMessage_Log (TemplateName, MobileNo, UserName, ReasonPhrase, StatusCode, EntityId, TemplateId)
    VALUES (TemplateName, MobileNo, UserName, ReasonPhrase, StatusCode, EntityId, TemplateId);
END //

DROP PROCEDURE IF EXISTS GetServerPath //
CREATE PROCEDURE GetServerPath()
BEGIN
    SELECT sc.ServerPath FROM ServerConfiguration sc ORDER BY sc.ServerConfigurationId LIMIT 1;
END //

DROP PROCEDURE IF EXISTS GetWhatsappLicence //
CREATE PROCEDURE GetWhatsappLicence(IN EntityId INT)
BEGIN
    SELECT w.LicenceKey FROM WhatsappConfiguration w WHERE w.EntityId = EntityId ORDER BY w.WhatsappConfigId LIMIT 1;
END //

DROP PROCEDURE IF EXISTS GetWhatsappUserList //
CREATE PROCEDURE GetWhatsappUserList(IN WhatsappConfigId INT, IN CustomerId CHAR(36), IN UserId INT)
BEGIN
    SELECT c.UserId, c.UserName, c.MobileNo, c.CCMobileNo, c.TemplateId, c.WhatsappHeader, c.CustomerId
    FROM WhatsappContact c
    WHERE c.WhatsappConfigId = WhatsappConfigId
      AND (CustomerId = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId) AND (UserId = 0 OR c.UserId = UserId);
END //

DROP PROCEDURE IF EXISTS GetWhatsappAPIData //
CREATE PROCEDURE GetWhatsappAPIData(IN EntityId INT)
BEGIN
    SELECT w.API, w.Token, w.KPISendwith0ValOn FROM WhatsappConfiguration w WHERE w.EntityId = EntityId ORDER BY w.WhatsappConfigId LIMIT 1;
END //

-- Yesterday's heats (ProductionBatch) and the castings stocked or rejected that day (FGInventoryHistory, weights from MetalCastingMapping), in tons.
DROP PROCEDURE IF EXISTS WhatsappYesterdaysProduction //
CREATE PROCEDURE WhatsappYesterdaysProduction(IN EntityId INT)
BEGIN
    DECLARE vDay DATE DEFAULT DATE_SUB(CURDATE(), INTERVAL 1 DAY);
    SELECT x.Melting_Val, x.Pouring_Val, x.Rejection_Val,
           IF(x.Pouring_Val = 0, 0, ROUND((x.Pouring_Val - x.Rejection_Val) * 100 / x.Pouring_Val, 2)) AS Yield_Val,
           IF(x.Pouring_Val = 0, 0, ROUND(x.Rejection_Val * 100 / x.Pouring_Val, 2)) AS RR_Val
    FROM (
        SELECT (SELECT COUNT(*) FROM ProductionBatch b WHERE b.EntityId = EntityId AND DATE(b.ProductionDate) = vDay) AS Melting_Val,
               IFNULL(ROUND(SUM(IF(h.TransType <> 'Rejection', h.Qty * IFNULL(m.NetWeight, 0), 0)) / 1000, 2), 0) AS Pouring_Val,
               IFNULL(ROUND(SUM(IF(h.TransType = 'Rejection', h.Qty * IFNULL(m.NetWeight, 0), 0)) / 1000, 2), 0) AS Rejection_Val
        FROM FGInventoryHistory h LEFT JOIN MetalCastingMapping m ON m.CastingId = h.CastingId AND m.MetalId = h.MetalId
        WHERE h.EntityId = EntityId AND DATE(h.TransDate) = vDay
    ) x
    WHERE x.Melting_Val > 0 OR x.Pouring_Val > 0;
END //

-- Today's dispatches with their weight and value.
DROP PROCEDURE IF EXISTS WhatsappTodaysDispatch //
CREATE PROCEDURE WhatsappTodaysDispatch(IN EntityId INT)
BEGIN
    SELECT d.DispatchID, SUM(t.Weight) AS TotalWeight, SUM(t.Qty * t.Rate) AS TotalAMount
    FROM DispatchMaster d JOIN DispatchTrans t ON t.DispatchID = d.DispatchID
    WHERE d.EntityId = EntityId AND DATE(d.DispatchDate) = CURDATE() AND d.IsDeleted = 0 AND d.IsCancel = 0
    GROUP BY d.DispatchID;
END //

-- Castings rejected in the last seven days, in tons.
DROP PROCEDURE IF EXISTS WhatsappWeeklyRejection //
CREATE PROCEDURE WhatsappWeeklyRejection(IN EntityId INT)
BEGIN
    DECLARE vStart DATE DEFAULT DATE_SUB(CURDATE(), INTERVAL 7 DAY);
    DECLARE vEnd DATE DEFAULT DATE_SUB(CURDATE(), INTERVAL 1 DAY);
    SELECT ROUND(SUM(h.Qty * IFNULL(m.NetWeight, 0)) / 1000, 2) AS RejectionCount,
           DATE_FORMAT(vStart, '%d-%m-%Y') AS RejStartDate, DATE_FORMAT(vEnd, '%d-%m-%Y') AS RejEndDate
    FROM FGInventoryHistory h LEFT JOIN MetalCastingMapping m ON m.CastingId = h.CastingId AND m.MetalId = h.MetalId
    WHERE h.EntityId = EntityId AND h.TransType = 'Rejection' AND DATE(h.TransDate) BETWEEN vStart AND vEnd
    HAVING COUNT(*) > 0;
END //

-- Last month's dispatched weight and value against the month before.
DROP PROCEDURE IF EXISTS WhatsappSalesPerfomance //
CREATE PROCEDURE WhatsappSalesPerfomance(IN EntityId INT)
BEGIN
    DECLARE vPrev DATE DEFAULT DATE_SUB(DATE_FORMAT(CURDATE(), '%Y-%m-01'), INTERVAL 1 MONTH);
    DECLARE vTwoAgo DATE DEFAULT DATE_SUB(DATE_FORMAT(CURDATE(), '%Y-%m-01'), INTERVAL 2 MONTH);
    SELECT x.PrevTotalWeight, x.TwoMonthAgoTotalWeight, x.PrevTotalAMount, x.TwoMonthAgoTotalAMount,
           DATE_FORMAT(vPrev, '%b %Y') AS PreviousMonth, DATE_FORMAT(vTwoAgo, '%b %Y') AS TwoMonthsAgoMonth,
           IF(x.TwoMonthAgoTotalWeight = 0, 0, ABS(x.PrevTotalWeight - x.TwoMonthAgoTotalWeight) * 100 / x.TwoMonthAgoTotalWeight) AS TonnagePer,
           IF(x.PrevTotalWeight >= x.TwoMonthAgoTotalWeight, 'Increase', 'Decrease') AS TonnageStatus,
           IF(x.TwoMonthAgoTotalAMount = 0, 0, ABS(x.PrevTotalAMount - x.TwoMonthAgoTotalAMount) * 100 / x.TwoMonthAgoTotalAMount) AS ValuePer,
           IF(x.PrevTotalAMount >= x.TwoMonthAgoTotalAMount, 'Increase', 'Decrease') AS ValueStatus
    FROM (
        SELECT IFNULL(SUM(IF(d.DispatchDate >= vPrev, t.Weight, 0)), 0) AS PrevTotalWeight,
               IFNULL(SUM(IF(d.DispatchDate < vPrev, t.Weight, 0)), 0) AS TwoMonthAgoTotalWeight,
               IFNULL(SUM(IF(d.DispatchDate >= vPrev, t.Qty * t.Rate, 0)), 0) AS PrevTotalAMount,
               IFNULL(SUM(IF(d.DispatchDate < vPrev, t.Qty * t.Rate, 0)), 0) AS TwoMonthAgoTotalAMount
        FROM DispatchMaster d JOIN DispatchTrans t ON t.DispatchID = d.DispatchID
        WHERE d.EntityId = EntityId AND d.DispatchDate >= vTwoAgo AND d.DispatchDate < DATE_ADD(vPrev, INTERVAL 1 MONTH)
          AND d.IsDeleted = 0 AND d.IsCancel = 0
    ) x
    WHERE x.PrevTotalWeight > 0 OR x.TwoMonthAgoTotalWeight > 0;
END //

-- Order weight not yet dispatched, per casting, largest first, in tons.
DROP PROCEDURE IF EXISTS WhatsappPendingOrder //
CREATE PROCEDURE WhatsappPendingOrder(IN EntityId INT)
BEGIN
    SELECT c.CastingName, ROUND(SUM(GREATEST(t.Weight - IFNULL(s.Weight, 0), 0)) / 1000, 2) AS Weight
    FROM OrderMaster o
    JOIN OrderTrans t ON t.OrderID = o.OrderID
    JOIN CastingMaster c ON c.CastingId = t.CastingId
    LEFT JOIN (SELECT dt.OrderID, dt.CastingId, SUM(dt.Weight) AS Weight FROM DispatchTrans dt JOIN DispatchMaster dm ON dm.DispatchID = dt.DispatchID
               WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0 GROUP BY dt.OrderID, dt.CastingId) s ON s.OrderID = t.OrderID AND s.CastingId = t.CastingId
    WHERE o.EntityId = EntityId AND o.IsDeleted = 0 AND o.IsCancel = 0 AND o.IsShortClose = 0 AND t.IsShortClose = 0
    GROUP BY c.CastingId, c.CastingName
    HAVING Weight > 0
    ORDER BY Weight DESC;
END //

-- Purchase order items not fully received, per supplier and item, with the days since the order.
DROP PROCEDURE IF EXISTS WhatsappPendingInwardSupplier //
CREATE PROCEDURE WhatsappPendingInwardSupplier(IN EntityId INT)
BEGIN
    SELECT s.CustomerName, DATEDIFF(CURDATE(), p.OrderDate) AS DayCount, i.ItemName, e.NameOfOrganization
    FROM PurchaseOrderMaster p
    JOIN PurchaseOrderTrans t ON t.PurchaseOrderId = p.PurchaseOrderId
    JOIN CustomerMaster s ON s.CustomerId = p.SupplierId
    JOIN PurchaseItemMaster i ON i.PurchaseItemID = t.PurchaseItemId
    JOIN CompanyMaster e ON e.EntityId = p.EntityId
    WHERE p.EntityId = EntityId AND p.IsDeleted = 0 AND p.IsCancel = 0 AND p.IsClosed = 0
      AND t.Qty > IFNULL((SELECT SUM(g.Qty) FROM GRNItem g JOIN GRN gr ON gr.GRNId = g.GRNId
                          WHERE gr.SupplierId = p.SupplierId AND g.PurchaseItemId = t.PurchaseItemId AND gr.GRNDate >= p.OrderDate), 0)
    ORDER BY DayCount DESC;
END //

-- The pending inward report: purchase order items not fully received.
DROP PROCEDURE IF EXISTS WhatsappPendingInward //
CREATE PROCEDURE WhatsappPendingInward(IN EntityId INT)
BEGIN
    SELECT p.PONo, DATE_FORMAT(p.OrderDate, '%d-%m-%Y') AS OrderDate, s.CustomerName AS SupplierName, i.ItemName, t.Qty AS OrderQty,
           IFNULL(SUM(rg.Qty), 0) AS ReceivedQty, t.Qty - IFNULL(SUM(rg.Qty), 0) AS PendingQty
    FROM PurchaseOrderMaster p
    JOIN PurchaseOrderTrans t ON t.PurchaseOrderId = p.PurchaseOrderId
    JOIN CustomerMaster s ON s.CustomerId = p.SupplierId
    JOIN PurchaseItemMaster i ON i.PurchaseItemID = t.PurchaseItemId
    LEFT JOIN (SELECT gr.SupplierId, g.PurchaseItemId, gr.GRNDate, g.Qty FROM GRNItem g JOIN GRN gr ON gr.GRNId = g.GRNId) rg
           ON rg.SupplierId = p.SupplierId AND rg.PurchaseItemId = t.PurchaseItemId AND rg.GRNDate >= p.OrderDate
    WHERE p.EntityId = EntityId AND p.IsDeleted = 0 AND p.IsCancel = 0 AND p.IsClosed = 0
    GROUP BY t.PurchaseOrderTransId, p.PONo, p.OrderDate, s.CustomerName, i.ItemName, t.Qty
    HAVING PendingQty > 0
    ORDER BY p.OrderDate, s.CustomerName;
END //

-- Castings out on job work with a party and not yet returned.
DROP PROCEDURE IF EXISTS WhatsappPendingJobWorkStatus //
CREATE PROCEDURE WhatsappPendingJobWorkStatus(IN EntityId INT, IN CustomerId CHAR(36))
BEGIN
    SELECT j.ChallanNo, DATE_FORMAT(j.ChallanDate, '%d-%m-%Y') AS ChallanDate, c.CastingName, j.Qty, j.ReturnedQty, j.Qty - j.ReturnedQty AS PendingQty
    FROM JobOutChallan j LEFT JOIN CastingMaster c ON c.CastingId = j.CastingId
    WHERE j.EntityId = EntityId AND j.SupplierId = CustomerId AND j.Qty > j.ReturnedQty
    ORDER BY j.ChallanDate;
END //

DROP PROCEDURE IF EXISTS GetContactDetailsUserForMessage //
CREATE PROCEDURE GetContactDetailsUserForMessage(IN UserId INT)
BEGIN
    SELECT c.WhatsappContactId, c.WhatsappConfigId, c.UserId, c.UserName, c.MobileNo, c.CCMobileNo, c.TemplateId, c.WhatsappHeader, c.CustomerId
    FROM WhatsappContact c WHERE c.UserId = UserId;
END //

DROP PROCEDURE IF EXISTS GetWhatsappLogDetails //
CREATE PROCEDURE GetWhatsappLogDetails(IN EntityId INT)
BEGIN
    SELECT l.LogId, l.TemplateName, l.MobileNo, l.UserName, l.ReasonPhrase, l.StatusCode, l.TemplateId, l.CreatedOn
    FROM WhatsappMessage_Log l WHERE l.EntityId = EntityId ORDER BY l.CreatedOn DESC;
END //

DELIMITER ;
