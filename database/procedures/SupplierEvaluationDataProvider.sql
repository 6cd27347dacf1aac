

-- Reports, charts and dashboards
DELIMITER //

DROP PROCEDURE IF EXISTS GetSupplierJobOutPerformance //
CREATE PROCEDURE GetSupplierJobOutPerformance(IN `IsDetail` TINYINT(1),
    IN `InvoiceDateFrom` DATETIME,
    IN `InvoiceDateTo` DATETIME,
    IN `SupplierId` CHAR(36),
    IN `CastingID` CHAR(36),
    IN `EntityId` INT)
BEGIN
    SELECT ROW_NUMBER() OVER (ORDER BY su.CustomerName) AS SrNo, su.CustomerName AS SupplierName, SUM(jo.Qty) AS OutwardQty, SUM(jo.ReturnedQty) AS InwardQty, ROUND(SUM(jo.ReturnedQty) * 100 / NULLIF(SUM(jo.Qty), 0), 2) AS TotalMarks
    FROM JobOutChallan jo JOIN CustomerMaster su ON su.CustomerId = jo.SupplierId
    WHERE jo.EntityId = EntityId AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR jo.SupplierId = SupplierId) AND (IFNULL(CastingID, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR jo.CastingId = CastingID)
      AND (IFNULL(InvoiceDateFrom, '0001-01-01') < '1901-01-01' OR jo.ChallanDate >= DATE(InvoiceDateFrom)) AND (IFNULL(InvoiceDateTo, '0001-01-01') < '1901-01-01' OR jo.ChallanDate < DATE_ADD(DATE(InvoiceDateTo), INTERVAL 1 DAY))
    GROUP BY jo.SupplierId, su.CustomerName ORDER BY su.CustomerName;
END //

DROP PROCEDURE IF EXISTS GetSupplierEval //
CREATE PROCEDURE GetSupplierEval(IN `IsDetail` TINYINT(1),
    IN `InvoiceDateFrom` DATETIME,
    IN `InvoiceDateTo` DATETIME,
    IN `SupplierId` CHAR(36),
    IN `ItemGroupId` CHAR(36),
    IN `ItemSubGroupId` CHAR(36),
    IN `ItemTypeId` CHAR(36),
    IN `EntityId` INT)
BEGIN
    -- Quality: the share of inspected receipt lines that passed (all marks when none was inspected); delivery: the share
    -- of the ordered quantity of the order lines the receipts fill that was received (a receipt without an order line fills itself).
    DECLARE qualityMarks DECIMAL(6,2) DEFAULT (SELECT IFNULL(MAX(c.Percentage), 40) FROM EvaluationCriteriaMaster c WHERE c.CriteriaName LIKE '%Quality%');
    DECLARE deliveryMarks DECIMAL(6,2) DEFAULT (SELECT IFNULL(MAX(c.Percentage), 40) FROM EvaluationCriteriaMaster c WHERE c.CriteriaName LIKE '%Deliver%');
    SELECT ROW_NUMBER() OVER (ORDER BY su.CustomerName) AS SrNo, su.CustomerName AS SupplierName, ROUND(IFNULL(SUM(x.Passed) * 100 / NULLIF(SUM(x.Inspected), 0), 100) * qualityMarks / 100, 2) AS QualityMarks,
        ROUND(LEAST(SUM(x.ReceivedQty) / NULLIF(SUM(IFNULL(t.Qty, x.ReceivedQty)), 0), 1) * deliveryMarks, 2) AS DeliveryMarks, 0 AS ServiceMarks, 0 AS TypeOfVendorMarks, 0 AS PriceMarks,
        ROUND(IFNULL(SUM(x.Passed) * 100 / NULLIF(SUM(x.Inspected), 0), 100) * qualityMarks / 100 + LEAST(SUM(x.ReceivedQty) / NULLIF(SUM(IFNULL(t.Qty, x.ReceivedQty)), 0), 1) * deliveryMarks, 2) AS TotalMarks
    FROM (SELECT g.SupplierId, gi.PurchaseOrderTransId, SUM(gi.Qty) AS ReceivedQty,
              SUM((SELECT COUNT(*) FROM SupplierEvaluation se WHERE se.GRNId = g.GRNId AND se.PurchaseItemId = gi.PurchaseItemId AND se.IsDeleted = 0)) AS Inspected,
              SUM((SELECT COUNT(*) FROM SupplierEvaluation se WHERE se.GRNId = g.GRNId AND se.PurchaseItemId = gi.PurchaseItemId AND se.IsDeleted = 0 AND se.Result IN ('Pass', 'OK', 'Accepted', '1'))) AS Passed
          FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = gi.PurchaseItemId
          WHERE g.EntityId = EntityId AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR g.SupplierId = SupplierId)
            AND (IFNULL(ItemGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemGroupId = ItemGroupId) AND (IFNULL(ItemSubGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemCategoryId = ItemSubGroupId) AND (IFNULL(ItemTypeId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemTypeId = ItemTypeId)
            AND (IFNULL(InvoiceDateFrom, '0001-01-01') < '1901-01-01' OR g.GRNDate >= DATE(InvoiceDateFrom)) AND (IFNULL(InvoiceDateTo, '0001-01-01') < '1901-01-01' OR g.GRNDate < DATE_ADD(DATE(InvoiceDateTo), INTERVAL 1 DAY))
          GROUP BY g.SupplierId, gi.PurchaseOrderTransId) x
    JOIN CustomerMaster su ON su.CustomerId = x.SupplierId LEFT JOIN PurchaseOrderTrans t ON t.PurchaseOrderTransId = x.PurchaseOrderTransId
    GROUP BY x.SupplierId, su.CustomerName ORDER BY su.CustomerName;
    SELECT c.CriteriaName, c.Percentage FROM EvaluationCriteriaMaster c WHERE c.EntityId = EntityId ORDER BY c.CriteriaId;
END //

DROP PROCEDURE IF EXISTS GetEvalMarks //
CREATE PROCEDURE GetEvalMarks()
BEGIN
    SELECT c.CriteriaId, c.CriteriaName, c.Percentage AS Marks FROM EvaluationCriteriaMaster c ORDER BY c.CriteriaId;
END //

DELIMITER ;
