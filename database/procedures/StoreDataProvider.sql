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

-- Reports, charts and dashboards

DROP PROCEDURE IF EXISTS GetInventoryDetails //
CREATE PROCEDURE GetInventoryDetails(IN `IncludeZero` TINYINT(1),
    IN `PurchaseItemId` CHAR(36),
    IN `ItemType` CHAR(36),
    IN `ItemGroup` CHAR(36),
    IN `ItemSubGroup` CHAR(36),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `PageType` VARCHAR(500),
    IN `CastingName` VARCHAR(500))
BEGIN
    SELECT pim.ItemName, pim.ItemCode, SUM(ibs.BatchStock) AS Stock, 0 AS OnFloorStock, SUM(ibs.BatchStock) AS TotalStock, um.UOM, pl.PlantName, pim.IsDeleted, pim.PurchaseItemID AS PurchaseItemId, ibs.PlantId
    FROM ItemBatchStock ibs JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = ibs.PurchaseItemId LEFT JOIN UOMMaster um ON um.UOMId = pim.UOMId LEFT JOIN PurchaseItemGroupMaster pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemTypeMaster pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId LEFT JOIN PlantMaster pl ON pl.PlantId = ibs.PlantId
    WHERE pim.IsDeleted = 0
      AND (IFNULL(IncludeZero, 0) = 1 OR ibs.BatchStock <> 0)
      AND (IFNULL(CastingName, '') = '' OR pim.ItemName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(PurchaseItemId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ibs.PurchaseItemId = PurchaseItemId)
      AND (IFNULL(ItemType, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemTypeId = ItemType)
      AND (IFNULL(ItemGroup, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemGroupId = ItemGroup)
      AND (IFNULL(ItemSubGroup, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemCategoryId = ItemSubGroup)
      AND ibs.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(ibs.PlantId, PlantId) > 0)
    GROUP BY pim.PurchaseItemID, pim.ItemName, pim.ItemCode, um.UOM, pl.PlantName, pim.IsDeleted, ibs.PlantId
    ORDER BY pim.ItemName;
END //

DROP PROCEDURE IF EXISTS GetItemInventoryDetailsRMDownload //
CREATE PROCEDURE GetItemInventoryDetailsRMDownload(IN `IncludeZero` TINYINT(1),
    IN `PurchaseItemId` CHAR(36),
    IN `PurchaseItemTypeId` CHAR(36),
    IN `PurchaseItemGroupId` CHAR(36),
    IN `PurchaseItemSubGroupId` CHAR(36),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `PageType` VARCHAR(500),
    IN `CastingName` VARCHAR(500))
BEGIN
    SELECT pim.ItemName, pim.ItemCode, SUM(ibs.BatchStock) AS Stock, 0 AS OnFloorStock, SUM(ibs.BatchStock) AS TotalStock, um.UOM, pl.PlantName, pim.IsDeleted, pim.PurchaseItemID AS PurchaseItemId, ibs.PlantId
    FROM ItemBatchStock ibs JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = ibs.PurchaseItemId LEFT JOIN UOMMaster um ON um.UOMId = pim.UOMId LEFT JOIN PurchaseItemGroupMaster pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemTypeMaster pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId LEFT JOIN PlantMaster pl ON pl.PlantId = ibs.PlantId
    WHERE pim.IsDeleted = 0
      AND (IFNULL(IncludeZero, 0) = 1 OR ibs.BatchStock <> 0)
      AND (IFNULL(PurchaseItemTypeId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemTypeId = PurchaseItemTypeId)
      AND (IFNULL(PurchaseItemGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemGroupId = PurchaseItemGroupId)
      AND (IFNULL(PurchaseItemSubGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemCategoryId = PurchaseItemSubGroupId)
      AND (IFNULL(PurchaseItemId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ibs.PurchaseItemId = PurchaseItemId)
      AND (IFNULL(PurchaseItemGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemGroupId = PurchaseItemGroupId)
      AND ibs.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(ibs.PlantId, PlantId) > 0)
    GROUP BY pim.PurchaseItemID, pim.ItemName, pim.ItemCode, um.UOM, pl.PlantName, pim.IsDeleted, ibs.PlantId
    ORDER BY pim.ItemName;
END //

DROP PROCEDURE IF EXISTS GetConsuptionReport //
CREATE PROCEDURE GetConsuptionReport(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `PurchaseItemId` CHAR(36),
    IN `ItemGroup` CHAR(36),
    IN `ItemSubGroup` CHAR(36),
    IN `RateType` INT,
    IN `InwardBatchWise` TINYINT(1),
    IN `Parameter` INT,
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT pim.ItemCode, pim.ItemName, um.UOM, SUM(mii.Qty) AS IssuedQty, ROUND(SUM(mii.Qty * IFNULL(mii.Rate, 0)), 2) AS Value
    FROM MaterialIssue mi JOIN MaterialIssueItem mii ON mii.IssueId = mi.IssueId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = mii.PurchaseItemId LEFT JOIN UOMMaster um ON um.UOMId = pim.UOMId LEFT JOIN PurchaseItemGroupMaster pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId
    WHERE 1 = 1
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR mi.IssueDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR mi.IssueDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(PurchaseItemId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR mii.PurchaseItemId = PurchaseItemId)
      AND (IFNULL(ItemGroup, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemGroupId = ItemGroup)
      AND (IFNULL(ItemSubGroup, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemCategoryId = ItemSubGroup)
      AND mi.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(mi.PlantId, PlantId) > 0)
    GROUP BY pim.ItemCode, pim.ItemName, um.UOM
    ORDER BY pim.ItemName;
END //

DROP PROCEDURE IF EXISTS GetBatchWiseStockBreakup //
CREATE PROCEDURE GetBatchWiseStockBreakup(IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `CastingId` CHAR(36),
    IN `MetalId` INT,
    IN `CastingName` VARCHAR(500),
    IN `IsUnMapped` TINYINT(1))
BEGIN
    SELECT cm.CastingCode, cm.CastingName, cs.HeatNo, cs.HeatCode, cs.Stage, SUM(cs.Qty) AS Qty FROM CastingStock cs JOIN CastingMaster cm ON cm.CastingId = cs.CastingId
    WHERE cs.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cs.PlantId, PlantId) > 0) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cs.CastingId = CastingId)
      AND (IFNULL(MetalId, 0) = 0 OR cm.MetalId = MetalId) AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
    GROUP BY cm.CastingCode, cm.CastingName, cs.HeatNo, cs.HeatCode, cs.Stage
    ORDER BY cm.CastingName, cs.HeatNo;
END //

DROP PROCEDURE IF EXISTS GetUnmappedStock //
CREATE PROCEDURE GetUnmappedStock(IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `CastingId` CHAR(36),
    IN `MetalId` INT,
    IN `CastingName` VARCHAR(500),
    IN `IsUnMapped` TINYINT(1))
BEGIN
    SELECT cm.CastingCode, cm.CastingName, cs.HeatNo, cs.HeatCode, SUM(cs.Qty) AS Qty FROM CastingStock cs JOIN CastingMaster cm ON cm.CastingId = cs.CastingId
    WHERE cs.Qty > 0 AND cs.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cs.PlantId, PlantId) > 0) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cs.CastingId = CastingId)
      AND (IFNULL(MetalId, 0) = 0 OR cm.MetalId = MetalId) AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(IsUnMapped, 0) = 0 OR NOT EXISTS (SELECT 1 FROM OrderTrans ot JOIN OrderMaster om ON om.OrderID = ot.OrderID WHERE ot.CastingId = cs.CastingId AND om.IsDeleted = 0 AND om.IsCancel = 0))
    GROUP BY cm.CastingCode, cm.CastingName, cs.HeatNo, cs.HeatCode
    ORDER BY cm.CastingName;
END //

DROP PROCEDURE IF EXISTS GetInhouseVsPurchaseCastingStock //
CREATE PROCEDURE GetInhouseVsPurchaseCastingStock(IN `CastingId` CHAR(36),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT cm.CastingCode, cm.CastingName, IFNULL(SUM(cs.Qty), 0) AS InhouseStock,
        IFNULL((SELECT SUM(i.Qty) FROM CastingPurchaseInward w JOIN CastingPurchaseInwardItem i ON i.InwardId = w.InwardId WHERE i.CastingId = cm.CastingId AND w.EntityId = EntityId), 0) AS PurchaseStock
    FROM CastingMaster cm LEFT JOIN CastingStock cs ON cs.CastingId = cm.CastingId AND cs.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cs.PlantId, PlantId) > 0)
    WHERE cm.EntityId = EntityId AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CastingId = CastingId)
    GROUP BY cm.CastingId, cm.CastingCode, cm.CastingName
    ORDER BY cm.CastingName;
    SELECT IFNULL(SUM(cs.Qty), 0) AS TotalInhouseStock FROM CastingStock cs WHERE cs.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS GetWIPolderdays //
CREATE PROCEDURE GetWIPolderdays()
BEGIN
    SELECT cm.CastingCode, cm.CastingName, IFNULL(pr.ProcessName, cs.Stage) AS Stage, cs.Qty, DATEDIFF(CURDATE(), DATE(cs.ProductionDate)) AS Days FROM CastingStock cs JOIN CastingMaster cm ON cm.CastingId = cs.CastingId LEFT JOIN ProcessMaster pr ON pr.ProcessId = cs.ProcessId
    WHERE cs.Qty > 0 AND cs.Stage <> 'FG' ORDER BY Days DESC;
END //

DROP PROCEDURE IF EXISTS GetFillitemolderDaysGetdata //
CREATE PROCEDURE GetFillitemolderDaysGetdata()
BEGIN
    SELECT pim.ItemCode, pim.ItemName, SUM(ibs.BatchStock) AS Stock, DATEDIFF(CURDATE(), (SELECT MAX(g.GRNDate) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE gi.PurchaseItemId = ibs.PurchaseItemId)) AS Days
    FROM ItemBatchStock ibs JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = ibs.PurchaseItemId
    WHERE ibs.BatchStock > 0 GROUP BY ibs.PurchaseItemId, pim.ItemCode, pim.ItemName ORDER BY Days DESC;
END //

DROP PROCEDURE IF EXISTS GetCoreStockReport //
CREATE PROCEDURE GetCoreStockReport(IN `Parameter` INT,
    IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `CastingId` CHAR(36),
    IN `CoreBoxId` CHAR(36),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `UsedFor` TINYINT(1))
BEGIN
    SELECT cs.CoreName, cm.CastingCode, cm.CastingName, cs.Qty FROM CoreStock cs LEFT JOIN CastingMaster cm ON cm.CastingId = cs.CastingId
    WHERE cs.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cs.PlantId, PlantId) > 0) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cs.CastingId = CastingId)
      AND (IFNULL(UsedFor, '') = '' OR cs.UsedForProduction = UsedFor)
    ORDER BY cs.CoreName;
END //

DROP PROCEDURE IF EXISTS GetMoldingReport //
CREATE PROCEDURE GetMoldingReport(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `PatternID` CHAR(36),
    IN `OperatorId` BIGINT,
    IN `IncludeZero` TINYINT(1),
    IN `AvailableStock` TINYINT(1),
    IN `CustomerID` CHAR(36),
    IN `EntityID` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT pm.PatternCode, cm.CastingCode, cm.CastingName, ms.Qty AS MoldQty FROM MoldStock ms LEFT JOIN PatternMaster pm ON pm.PatternId = ms.PatternId LEFT JOIN CastingMaster cm ON cm.CastingId = ms.CastingId
    WHERE ms.EntityId = EntityID AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(ms.PlantId, PlantId) > 0) AND (IFNULL(PatternID, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ms.PatternId = PatternID)
      AND (IFNULL(CustomerID, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerID) AND (IFNULL(IncludeZero, 0) = 1 OR ms.Qty <> 0)
    ORDER BY pm.PatternCode;
END //

DROP PROCEDURE IF EXISTS GetMoldRequiredForProduction //
CREATE PROCEDURE GetMoldRequiredForProduction(IN `PatternId` CHAR(36),
    IN `CastingId` CHAR(36),
    IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `IsPlan` TINYINT(1),
    IN `EntityID` INT,
    IN `PlantId` VARCHAR(500),
    IN `MoldPlanAuto` TINYINT(1))
BEGIN
    SELECT pm.PatternCode, cm.CastingCode, cm.CastingName, SUM(ot.Qty) AS OrderQty, IFNULL(pm.CavityCount, 1) AS Cavity, CEILING(SUM(ot.Qty) / GREATEST(IFNULL(pm.CavityCount, 1), 1)) AS MoldRequired
    FROM OrderTrans ot JOIN OrderMaster om ON om.OrderID = ot.OrderID JOIN CastingMaster cm ON cm.CastingId = ot.CastingId LEFT JOIN PatternMaster pm ON pm.CastingId = cm.CastingId
    WHERE om.IsDeleted = 0 AND om.IsCancel = 0 AND om.EntityId = EntityID AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(om.PlantId, PlantId) > 0)
      AND (IFNULL(PatternId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pm.PatternId = PatternId) AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ot.CastingId = CastingId)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR ot.DeliveryDate >= DATE(StartDate)) AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR ot.DeliveryDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
    GROUP BY pm.PatternCode, cm.CastingCode, cm.CastingName, pm.CavityCount
    ORDER BY cm.CastingName;
END //

DROP PROCEDURE IF EXISTS GetAllOutwardData //
CREATE PROCEDURE GetAllOutwardData(IN `CustomerId` CHAR(36),
    IN `PurchaseItemId` CHAR(36),
    IN `PurchaseOrderId` CHAR(36),
    IN `EntityId` INT,
    IN `PlantIdString` VARCHAR(500),
    IN `StartDate` DATETIME,
    IN `EndDate` DATETIME)
BEGIN
    SELECT gp.GatePassNo, DATE(gp.GatePassDate) AS GatePassDate, IFNULL(cu.CustomerName, gp.PartyName) AS PartyName, pim.ItemName, gi.Qty, IFNULL((SELECT SUM(r.Qty) FROM GatePassReturnItem r WHERE r.GatePassItemId = gi.GatePassItemId), 0) AS ReturnedQty
    FROM GatePass gp JOIN GatePassItem gi ON gi.GatePassId = gp.GatePassId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = gi.PurchaseItemId LEFT JOIN CustomerMaster cu ON cu.CustomerId = gp.SupplierId
    WHERE gp.IsReturnable = 1 AND gp.EntityId = EntityId AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(gp.PlantId, PlantIdString) > 0)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR gp.SupplierId = CustomerId) AND (IFNULL(PurchaseItemId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR gi.PurchaseItemId = PurchaseItemId)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR gp.GatePassDate >= DATE(StartDate)) AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR gp.GatePassDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND gi.Qty > IFNULL((SELECT SUM(r.Qty) FROM GatePassReturnItem r WHERE r.GatePassItemId = gi.GatePassItemId), 0)
    ORDER BY gp.GatePassDate;
END //

DROP PROCEDURE IF EXISTS PendingReturnReport //
CREATE PROCEDURE PendingReturnReport(IN `CustomerId` CHAR(36),
    IN `IssueId` CHAR(36),
    IN `DateFrom` DATETIME,
    IN `DateTo` DATETIME,
    IN `IsSandOrDie` VARCHAR(500))
BEGIN
    SELECT mi.IssueNo, DATE(mi.IssueDate) AS IssueDate, pim.ItemName, ii.Qty AS IssuedQty, IFNULL((SELECT SUM(ri.Qty) FROM StoreReturn sr JOIN StoreReturnItem ri ON ri.ReturnId = sr.ReturnId WHERE sr.IssueId = mi.IssueId AND ri.PurchaseItemId = ii.PurchaseItemId), 0) AS ReturnedQty
    FROM MaterialIssue mi JOIN MaterialIssueItem ii ON ii.IssueId = mi.IssueId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = ii.PurchaseItemId
    WHERE (IFNULL(IssueId, 0) = 0 OR mi.IssueId = IssueId)
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR mi.IssueDate >= DATE(DateFrom)) AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR mi.IssueDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
    ORDER BY mi.IssueDate;
END //

DROP PROCEDURE IF EXISTS Investment_castingReport //
CREATE PROCEDURE Investment_castingReport(IN `CastingID` CHAR(36),
    IN `PlantIdString` VARCHAR(500),
    IN `PrintOrderNo` TINYINT(1))
BEGIN
    SELECT cm.CastingCode, cm.CastingName, pl.PlantName, SUM(cs.Qty) AS Qty FROM CastingStock cs JOIN CastingMaster cm ON cm.CastingId = cs.CastingId LEFT JOIN PlantMaster pl ON pl.PlantId = cs.PlantId
    WHERE (IFNULL(CastingID, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cs.CastingId = CastingID) AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(cs.PlantId, PlantIdString) > 0)
    GROUP BY cm.CastingCode, cm.CastingName, pl.PlantName ORDER BY cm.CastingName;
END //

DROP PROCEDURE IF EXISTS FetchDieRetificationData //
CREATE PROCEDURE FetchDieRetificationData(IN `DieId` CHAR(36),
    IN `DieName` VARCHAR(500),
    IN `EntityID` INT)
BEGIN
    SELECT pm.PatternId AS DieId, pm.DieCode, pw.ReworkNo, DATE(pw.ReworkDate) AS ReworkDate, pw.Remarks FROM PatternMaster pm JOIN PatternRework pw ON pw.PatternId = pm.PatternId
    WHERE pm.EntityId = EntityID AND (IFNULL(DieId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pm.PatternId = DieId) AND (IFNULL(DieName, '') = '' OR pm.DieCode LIKE CONCAT('%', DieName, '%'))
    ORDER BY pw.ReworkDate;
END //

DELIMITER ;
