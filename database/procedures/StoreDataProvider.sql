DELIMITER //

-- Stock of each purchase item: opening before StartDate, inward and outward in the period, closing and its value.
-- GRNs and store returns bring stock in; issues and raw material rejections take it out. PlantId 0 takes every plant.
-- IsFloorStockDisplay adds the floor stock (issued, less returned and consumed) at EndDate.
DROP PROCEDURE IF EXISTS GetPurchaseItemWiseStockBreakup //
CREATE PROCEDURE GetPurchaseItemWiseStockBreakup(IN ItemId CHAR(36), IN GroupId CHAR(36), IN SubGroupId CHAR(36), IN TypeId CHAR(36), IN EntityId INT,
    IN StartDate DATETIME, IN EndDate DATETIME, IN IsIncludeZero TINYINT(1), IN PlantId INT, IN IsFloorStockDisplay TINYINT(1))
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmpItemStock;
    CREATE TEMPORARY TABLE tmpItemStock AS
    SELECT i.PurchaseItemId, i.ItemCode, i.ItemName, u.UOM, i.Rate,
        IFNULL(SUM(CASE WHEN m.TDate < DATE(StartDate) THEN m.InQty - m.OutQty END), 0) AS OpeningStock,
        IFNULL(SUM(CASE WHEN m.TDate >= DATE(StartDate) THEN m.InQty END), 0) AS InwardQty,
        IFNULL(SUM(CASE WHEN m.TDate >= DATE(StartDate) THEN m.OutQty END), 0) AS OutwardQty,
        IFNULL(SUM(m.InQty - m.OutQty), 0) AS ClosingStock
    FROM PurchaseItemMaster i LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    LEFT JOIN (
        SELECT gi.PurchaseItemId, g.GRNDate AS TDate, gi.Qty AS InQty, 0 AS OutQty, g.PlantId, g.EntityId FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId
        UNION ALL
        SELECT ri.PurchaseItemId, r.ReturnDate, ri.Qty, 0, r.PlantId, r.EntityId FROM StoreReturn r JOIN StoreReturnItem ri ON ri.ReturnId = r.ReturnId
        UNION ALL
        SELECT ii.PurchaseItemId, mi.IssueDate, 0, ii.Qty, mi.PlantId, mi.EntityId FROM MaterialIssue mi JOIN MaterialIssueItem ii ON ii.IssueId = mi.IssueId
        UNION ALL
        SELECT rj.PurchaseItemId, rj.RejectionDate, 0, rj.Qty, rj.PlantId, rj.EntityId FROM RawMaterialRejection rj
    ) m ON m.PurchaseItemId = i.PurchaseItemId AND m.EntityId = EntityId AND m.TDate <= DATE(EndDate) AND (IFNULL(PlantId, 0) = 0 OR m.PlantId = PlantId)
    WHERE i.EntityId = EntityId AND i.IsDeleted = 0
      AND (IFNULL(ItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemId = ItemId)
      AND (IFNULL(GroupId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemGroupId = GroupId)
      AND (IFNULL(SubGroupId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemCategoryId = SubGroupId)
      AND (IFNULL(TypeId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemTypeId = TypeId)
    GROUP BY i.PurchaseItemId, i.ItemCode, i.ItemName, u.UOM, i.Rate;
    IF IsFloorStockDisplay = 1 THEN
        SELECT t.ItemCode, t.ItemName, t.UOM, t.OpeningStock, t.InwardQty, t.OutwardQty, t.ClosingStock, t.Rate, t.ClosingStock * t.Rate AS ClosingValue,
            IFNULL((SELECT SUM(ii.Qty) FROM MaterialIssue mi JOIN MaterialIssueItem ii ON ii.IssueId = mi.IssueId
                    WHERE ii.PurchaseItemId = t.PurchaseItemId AND mi.EntityId = EntityId AND mi.IssueDate <= DATE(EndDate) AND (IFNULL(PlantId, 0) = 0 OR mi.PlantId = PlantId)), 0)
          - IFNULL((SELECT SUM(ri.Qty) FROM StoreReturn r JOIN StoreReturnItem ri ON ri.ReturnId = r.ReturnId
                    WHERE ri.PurchaseItemId = t.PurchaseItemId AND r.EntityId = EntityId AND r.ReturnDate <= DATE(EndDate) AND (IFNULL(PlantId, 0) = 0 OR r.PlantId = PlantId)), 0)
          - IFNULL((SELECT SUM(mc.Qty) FROM MaterialConsumption mc
                    WHERE mc.PurchaseItemId = t.PurchaseItemId AND mc.EntityId = EntityId AND mc.ConsumptionDate <= DATE(EndDate) AND (IFNULL(PlantId, 0) = 0 OR mc.PlantId = PlantId)), 0) AS FloorStock
        FROM tmpItemStock t
        WHERE IsIncludeZero = 1 OR t.OpeningStock <> 0 OR t.InwardQty <> 0 OR t.OutwardQty <> 0 OR t.ClosingStock <> 0
        ORDER BY t.ItemName;
    ELSE
        SELECT t.ItemCode, t.ItemName, t.UOM, t.OpeningStock, t.InwardQty, t.OutwardQty, t.ClosingStock, t.Rate, t.ClosingStock * t.Rate AS ClosingValue
        FROM tmpItemStock t
        WHERE IsIncludeZero = 1 OR t.OpeningStock <> 0 OR t.InwardQty <> 0 OR t.OutwardQty <> 0 OR t.ClosingStock <> 0
        ORDER BY t.ItemName;
    END IF;
    DROP TEMPORARY TABLE IF EXISTS tmpItemStock;
END //

-- Floor stock of each purchase item: issued to the floor, less returned to stores and consumed.
DROP PROCEDURE IF EXISTS GetPurchaseItemWiseFloorStockBreakup //
CREATE PROCEDURE GetPurchaseItemWiseFloorStockBreakup(IN ItemId CHAR(36), IN GroupId CHAR(36), IN SubGroupId CHAR(36), IN TypeId CHAR(36), IN EntityId INT,
    IN StartDate DATETIME, IN EndDate DATETIME, IN IsIncludeZero TINYINT(1), IN PlantId INT)
BEGIN
    SELECT x.ItemCode, x.ItemName, x.UOM, x.OpeningFloorStock, x.IssuedQty, x.ReturnedQty, x.ConsumedQty,
        x.OpeningFloorStock + x.IssuedQty - x.ReturnedQty - x.ConsumedQty AS ClosingFloorStock, x.Rate,
        (x.OpeningFloorStock + x.IssuedQty - x.ReturnedQty - x.ConsumedQty) * x.Rate AS ClosingValue
    FROM (
        SELECT i.ItemCode, i.ItemName, u.UOM, i.Rate,
            IFNULL(SUM(CASE WHEN m.TDate < DATE(StartDate) THEN m.IssuedQty - m.ReturnedQty - m.ConsumedQty END), 0) AS OpeningFloorStock,
            IFNULL(SUM(CASE WHEN m.TDate >= DATE(StartDate) THEN m.IssuedQty END), 0) AS IssuedQty,
            IFNULL(SUM(CASE WHEN m.TDate >= DATE(StartDate) THEN m.ReturnedQty END), 0) AS ReturnedQty,
            IFNULL(SUM(CASE WHEN m.TDate >= DATE(StartDate) THEN m.ConsumedQty END), 0) AS ConsumedQty
        FROM PurchaseItemMaster i LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
        LEFT JOIN (
            SELECT ii.PurchaseItemId, mi.IssueDate AS TDate, ii.Qty AS IssuedQty, 0 AS ReturnedQty, 0 AS ConsumedQty, mi.PlantId, mi.EntityId
            FROM MaterialIssue mi JOIN MaterialIssueItem ii ON ii.IssueId = mi.IssueId
            UNION ALL
            SELECT ri.PurchaseItemId, r.ReturnDate, 0, ri.Qty, 0, r.PlantId, r.EntityId FROM StoreReturn r JOIN StoreReturnItem ri ON ri.ReturnId = r.ReturnId
            UNION ALL
            SELECT mc.PurchaseItemId, mc.ConsumptionDate, 0, 0, mc.Qty, mc.PlantId, mc.EntityId FROM MaterialConsumption mc
        ) m ON m.PurchaseItemId = i.PurchaseItemId AND m.EntityId = EntityId AND m.TDate <= DATE(EndDate) AND (IFNULL(PlantId, 0) = 0 OR m.PlantId = PlantId)
        WHERE i.EntityId = EntityId AND i.IsDeleted = 0
          AND (IFNULL(ItemId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemId = ItemId)
          AND (IFNULL(GroupId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemGroupId = GroupId)
          AND (IFNULL(SubGroupId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemCategoryId = SubGroupId)
          AND (IFNULL(TypeId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR i.PurchaseItemTypeId = TypeId)
        GROUP BY i.PurchaseItemId, i.ItemCode, i.ItemName, u.UOM, i.Rate
    ) x
    WHERE IsIncludeZero = 1 OR x.OpeningFloorStock <> 0 OR x.IssuedQty <> 0 OR x.ReturnedQty <> 0 OR x.ConsumedQty <> 0
    ORDER BY x.ItemName;
END //

-- Finished-goods stock per casting (and heat when IsHNSWise).
DROP PROCEDURE IF EXISTS GetInventoryDetailsFG //
CREATE PROCEDURE GetInventoryDetailsFG(IN IsIncludeZero TINYINT(1), IN IsHNSWise TINYINT(1), IN CastingId CHAR(36), IN CustomerId CHAR(36), IN ItemName VARCHAR(200),
    IN CustomerCategoryId CHAR(36), IN CustomerTypeId CHAR(36), IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    CALL GetInventoryDetailsFGDownload(IsIncludeZero, IsHNSWise, CastingId, CustomerId, ItemName, CustomerCategoryId, CustomerTypeId, EntityId, PlantId, 0, 1, 0);
END //

-- As GetInventoryDetailsFG; GradeWise adds the grade (metal), FlagForCus the customer, Active leaves deleted castings out.
DROP PROCEDURE IF EXISTS GetInventoryDetailsFGDownload //
CREATE PROCEDURE GetInventoryDetailsFGDownload(IN IsIncludeZero TINYINT(1), IN IsHNSWise TINYINT(1), IN CastingId CHAR(36), IN CustomerId CHAR(36), IN ItemName VARCHAR(200),
    IN CustomerCategoryId CHAR(36), IN CustomerTypeId CHAR(36), IN EntityId INT, IN PlantId VARCHAR(500), IN GradeWise TINYINT(1), IN FlagForCus TINYINT(1), IN Active TINYINT(1))
BEGIN
    SELECT c.CastingCode, c.CastingName, IF(FlagForCus = 1, cu.CustomerName, NULL) AS CustomerName, IF(GradeWise = 1, mt.MetalName, NULL) AS Grade,
        IF(IsHNSWise = 1, fg.HeatNo, NULL) AS HeatNo, IFNULL(SUM(fg.Qty), 0) AS Qty
    FROM CastingMaster c
    LEFT JOIN CustomerMaster cu ON cu.CustomerId = c.CustomerId
    LEFT JOIN MetalMaster mt ON mt.MetalId = c.MetalId
    LEFT JOIN CastingStock fg ON fg.CastingId = c.CastingId AND fg.Stage = 'FG' AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(fg.PlantId, PlantId))
    WHERE c.EntityId = EntityId AND (Active = 0 OR c.IsDeleted = 0)
      AND (IFNULL(CastingId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR c.CastingId = CastingId)
      AND (IFNULL(CustomerId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR c.CustomerId = CustomerId)
      AND (IFNULL(ItemName, '') = '' OR c.CastingName LIKE CONCAT('%', ItemName, '%'))
      AND (IFNULL(CustomerCategoryId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR cu.CustomerCategoryId = CustomerCategoryId)
      AND (IFNULL(CustomerTypeId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR cu.CustomerTypeId = CustomerTypeId)
    GROUP BY c.CastingId, c.CastingCode, c.CastingName, IF(FlagForCus = 1, cu.CustomerName, NULL), IF(GradeWise = 1, mt.MetalName, NULL), IF(IsHNSWise = 1, fg.HeatNo, NULL)
    HAVING IsIncludeZero = 1 OR SUM(fg.Qty) <> 0
    ORDER BY c.CastingName;
END //

-- Table 0: the casting's quantity out at job work per party; table 1: the open challans.
DROP PROCEDURE IF EXISTS GetJobOutBreakUpByCastingId //
CREATE PROCEDURE GetJobOutBreakUpByCastingId(IN CastingId CHAR(36))
BEGIN
    SELECT sp.CustomerName AS PartyName, SUM(j.Qty - j.ReturnedQty) AS PendingQty
    FROM JobOutChallan j LEFT JOIN CustomerMaster sp ON sp.CustomerId = j.SupplierId
    WHERE j.CastingId = CastingId GROUP BY sp.CustomerName HAVING SUM(j.Qty - j.ReturnedQty) <> 0 ORDER BY sp.CustomerName;
    SELECT j.ChallanNo, DATE_FORMAT(j.ChallanDate, '%d-%m-%Y') AS ChallanDate, sp.CustomerName AS PartyName, j.Qty, j.ReturnedQty, j.Qty - j.ReturnedQty AS PendingQty
    FROM JobOutChallan j LEFT JOIN CustomerMaster sp ON sp.CustomerId = j.SupplierId
    WHERE j.CastingId = CastingId AND j.Qty > j.ReturnedQty ORDER BY j.ChallanDate, j.ChallanNo;
END //

DELIMITER ;
