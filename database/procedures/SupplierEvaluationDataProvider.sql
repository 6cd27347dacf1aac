

-- Reports, charts and dashboards (M10)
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
    SELECT ROW_NUMBER() OVER (ORDER BY su.CustomerName) AS SrNo, su.CustomerName AS SupplierName, ROUND(IFNULL(AVG(IF(se.Result IN ('Pass', 'OK', 'Accepted', '1'), 100, 0)), 100) * (SELECT IFNULL(MAX(c.Percentage), 40) FROM EvaluationCriteriaMaster c WHERE c.CriteriaName LIKE '%Quality%') / 100, 2) AS QualityMarks,
        ROUND((SELECT IFNULL(MAX(c.Percentage), 40) FROM EvaluationCriteriaMaster c WHERE c.CriteriaName LIKE '%Deliver%'), 2) AS DeliveryMarks, 0 AS ServiceMarks, 0 AS TypeOfVendorMarks, 0 AS PriceMarks, ROUND(IFNULL(AVG(IF(se.Result IN ('Pass', 'OK', 'Accepted', '1'), 100, 0)), 100) * (SELECT IFNULL(MAX(c.Percentage), 40) FROM EvaluationCriteriaMaster c WHERE c.CriteriaName LIKE '%Quality%') / 100 + (SELECT IFNULL(MAX(c.Percentage), 40) FROM EvaluationCriteriaMaster c WHERE c.CriteriaName LIKE '%Deliver%'), 2) AS TotalMarks
    FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId JOIN CustomerMaster su ON su.CustomerId = g.SupplierId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = gi.PurchaseItemId LEFT JOIN SupplierEvaluation se ON se.GRNId = g.GRNId AND se.PurchaseItemId = gi.PurchaseItemId AND se.IsDeleted = 0
    WHERE g.EntityId = EntityId AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR g.SupplierId = SupplierId)
      AND (IFNULL(ItemGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemGroupId = ItemGroupId) AND (IFNULL(ItemSubGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemCategoryId = ItemSubGroupId) AND (IFNULL(ItemTypeId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemTypeId = ItemTypeId)
      AND (IFNULL(InvoiceDateFrom, '0001-01-01') < '1901-01-01' OR g.GRNDate >= DATE(InvoiceDateFrom)) AND (IFNULL(InvoiceDateTo, '0001-01-01') < '1901-01-01' OR g.GRNDate < DATE_ADD(DATE(InvoiceDateTo), INTERVAL 1 DAY))
    GROUP BY g.SupplierId, su.CustomerName ORDER BY su.CustomerName;
    SELECT c.CriteriaName, c.Percentage FROM EvaluationCriteriaMaster c WHERE c.EntityId = EntityId ORDER BY c.CriteriaId;
END //

DROP PROCEDURE IF EXISTS GetEvalMarks //
CREATE PROCEDURE GetEvalMarks()
BEGIN
    SELECT c.CriteriaId, c.CriteriaName, c.Percentage AS Marks FROM EvaluationCriteriaMaster c ORDER BY c.CriteriaId;
END //

DELIMITER ;
