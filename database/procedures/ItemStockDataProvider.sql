

-- Reports, charts and dashboards
DELIMITER //

DROP PROCEDURE IF EXISTS GetStockOutItemList //
CREATE PROCEDURE GetStockOutItemList(IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `ItemID` CHAR(36),
    IN `ItemName` VARCHAR(500),
    IN `ItemGroup` CHAR(36),
    IN `ItemCategory` CHAR(36),
    IN `Itemtype` CHAR(36))
BEGIN
    SELECT pim.ItemName, pim.ItemCode, um.UOM, IFNULL(SUM(ibs.BatchStock), 0) AS Stock, IFNULL(pim.MinStockLevel, 0) AS SafetyStock, IFNULL((SELECT SUM(t.Qty) FROM PurchaseOrderTrans t JOIN PurchaseOrderMaster m ON m.PurchaseOrderId = t.PurchaseOrderId WHERE t.PurchaseItemId = pim.PurchaseItemID AND m.EntityId = pim.EntityId AND m.IsDeleted = 0 AND m.IsCancel = 0 AND m.IsClosed = 0), 0) AS PendingPOQty
    FROM PurchaseItemMaster pim LEFT JOIN ItemBatchStock ibs ON ibs.PurchaseItemId = pim.PurchaseItemID AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(ibs.PlantId, PlantId) > 0) LEFT JOIN UOMMaster um ON um.UOMId = pim.UOMId
    WHERE pim.IsDeleted = 0 AND pim.EntityId = EntityId
      AND (IFNULL(ItemID, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemID = ItemID) AND (IFNULL(ItemName, '') = '' OR pim.ItemName LIKE CONCAT('%', ItemName, '%'))
      AND (IFNULL(ItemGroup, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemGroupId = ItemGroup) AND (IFNULL(ItemCategory, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemCategoryId = ItemCategory) AND (IFNULL(Itemtype, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemTypeId = Itemtype)
    GROUP BY pim.PurchaseItemID, pim.ItemName, pim.ItemCode, um.UOM, pim.MinStockLevel, pim.EntityId
    HAVING IFNULL(SUM(ibs.BatchStock), 0) <= IFNULL(pim.MinStockLevel, 0)
    ORDER BY pim.ItemName;
END //

DROP PROCEDURE IF EXISTS GetGRNWiseInventoryValue //
CREATE PROCEDURE GetGRNWiseInventoryValue(IN `Itemid` CHAR(36),
    IN `ItemGroupId` CHAR(36),
    IN `ItemSubGroupId` CHAR(36),
    IN `ItemtypeId` CHAR(36),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `StockFlag` INT)
BEGIN
    SELECT g.GRNNo, DATE(g.GRNDate) AS GRNDate, su.CustomerName AS SupplierName, pim.ItemCode, pim.ItemName, gi.Qty, gi.Rate, ROUND(gi.Qty * gi.Rate, 2) AS Value
    FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = gi.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = g.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = pim.UOMId LEFT JOIN PurchaseItemGroupMaster pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemTypeMaster pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
    WHERE 1 = 1
      AND (IFNULL(Itemid, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR gi.PurchaseItemId = Itemid)
      AND (IFNULL(ItemGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemGroupId = ItemGroupId)
      AND (IFNULL(ItemSubGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemCategoryId = ItemSubGroupId)
      AND (IFNULL(ItemtypeId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemTypeId = ItemtypeId)
      AND g.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(g.PlantId, PlantId) > 0)
    ORDER BY g.GRNDate;
END //

DROP PROCEDURE IF EXISTS GetGRNWiseStock //
CREATE PROCEDURE GetGRNWiseStock(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `ItemId` CHAR(36),
    IN `GroupId` CHAR(36),
    IN `SubGroupId` CHAR(36),
    IN `TypeId` CHAR(36),
    IN `EntityId` INT)
BEGIN
    SELECT g.GRNNo, DATE(g.GRNDate) AS GRNDate, su.CustomerName AS SupplierName, pim.ItemCode, pim.ItemName, gi.Qty AS GRNQty, IFNULL((SELECT SUM(s.BatchStock) FROM ItemBatchStock s WHERE s.PurchaseItemId = gi.PurchaseItemId AND s.EntityId = g.EntityId), 0) AS Stock
    FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = gi.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = g.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = pim.UOMId LEFT JOIN PurchaseItemGroupMaster pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemTypeMaster pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
    WHERE 1 = 1
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR g.GRNDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR g.GRNDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(ItemId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR gi.PurchaseItemId = ItemId)
      AND (IFNULL(GroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemGroupId = GroupId)
      AND (IFNULL(SubGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemCategoryId = SubGroupId)
      AND (IFNULL(TypeId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemTypeId = TypeId)
      AND g.EntityId = EntityId
    ORDER BY g.GRNDate;
END //

DROP PROCEDURE IF EXISTS GetItemBalancedStockDteWise //
CREATE PROCEDURE GetItemBalancedStockDteWise(IN `IsStockDeduct` TINYINT(1),
    IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `ItemId` CHAR(36),
    IN `GroupId` CHAR(36),
    IN `SubGroupId` CHAR(36),
    IN `TypeId` CHAR(36),
    IN `IsIncludeZero` TINYINT(1),
    IN `IsFloorStockDisplay` TINYINT(1),
    IN `EntityId` INT)
BEGIN
    SELECT pim.ItemCode, pim.ItemName, um.UOM, SUM(ibs.BatchStock) AS OpeningStock, IFNULL((SELECT SUM(gi.Qty) FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId WHERE gi.PurchaseItemId = ibs.PurchaseItemId AND g.EntityId = ibs.EntityId AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR g.GRNDate >= DATE(StartDate)) AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR g.GRNDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))), 0) AS ReceivedQty, IFNULL((SELECT SUM(ii.Qty) FROM MaterialIssue mi JOIN MaterialIssueItem ii ON ii.IssueId = mi.IssueId WHERE ii.PurchaseItemId = ibs.PurchaseItemId AND mi.EntityId = ibs.EntityId AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR mi.IssueDate >= DATE(StartDate)) AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR mi.IssueDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))), 0) AS IssuedQty, SUM(ibs.BatchStock) AS ClosingStock
    FROM ItemBatchStock ibs JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = ibs.PurchaseItemId LEFT JOIN UOMMaster um ON um.UOMId = pim.UOMId LEFT JOIN PurchaseItemGroupMaster pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemTypeMaster pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId LEFT JOIN PlantMaster pl ON pl.PlantId = ibs.PlantId
    WHERE pim.IsDeleted = 0
      AND (IFNULL(IsIncludeZero, 0) = 1 OR ibs.BatchStock <> 0)
      AND (IFNULL(ItemId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ibs.PurchaseItemId = ItemId)
      AND (IFNULL(GroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemGroupId = GroupId)
      AND (IFNULL(SubGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemCategoryId = SubGroupId)
      AND (IFNULL(TypeId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemTypeId = TypeId)
      AND ibs.EntityId = EntityId
    GROUP BY ibs.PurchaseItemId, ibs.EntityId, pim.ItemCode, pim.ItemName, um.UOM
    ORDER BY pim.ItemName;
END //

DROP PROCEDURE IF EXISTS GetDeadInventoryDetails //
CREATE PROCEDURE GetDeadInventoryDetails(IN `Days` INT,
    IN `ItemId` CHAR(36),
    IN `GroupId` CHAR(36),
    IN `SubGroupId` CHAR(36),
    IN `TypeId` CHAR(36),
    IN `EntityId` INT,
    IN `IsDeadItemList` TINYINT(1))
BEGIN
    SELECT pim.ItemCode, pim.ItemName, um.UOM, SUM(ibs.BatchStock) AS Stock, (SELECT MAX(mi.IssueDate) FROM MaterialIssue mi JOIN MaterialIssueItem ii ON ii.IssueId = mi.IssueId WHERE ii.PurchaseItemId = ibs.PurchaseItemId) AS LastIssueDate
    FROM ItemBatchStock ibs JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = ibs.PurchaseItemId LEFT JOIN UOMMaster um ON um.UOMId = pim.UOMId LEFT JOIN PurchaseItemGroupMaster pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemTypeMaster pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId LEFT JOIN PlantMaster pl ON pl.PlantId = ibs.PlantId
    WHERE pim.IsDeleted = 0
      AND ibs.BatchStock > 0
      AND NOT EXISTS (SELECT 1 FROM MaterialIssue mi JOIN MaterialIssueItem ii ON ii.IssueId = mi.IssueId WHERE ii.PurchaseItemId = ibs.PurchaseItemId AND mi.IssueDate >= DATE_SUB(CURDATE(), INTERVAL IFNULL(Days, 0) DAY))
      AND (IFNULL(ItemId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ibs.PurchaseItemId = ItemId)
      AND (IFNULL(GroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemGroupId = GroupId)
      AND (IFNULL(SubGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemCategoryId = SubGroupId)
      AND (IFNULL(TypeId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemTypeId = TypeId)
      AND ibs.EntityId = EntityId
    GROUP BY ibs.PurchaseItemId, pim.ItemCode, pim.ItemName, um.UOM
    ORDER BY pim.ItemName;
END //

DROP PROCEDURE IF EXISTS GetRawMaterialDetailsWithExpiryCard //
CREATE PROCEDURE GetRawMaterialDetailsWithExpiryCard(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `ItemId` CHAR(36),
    IN `ItemTypeId` CHAR(36),
    IN `ItemCategoryId` CHAR(36),
    IN `ItemGroupId` CHAR(36),
    IN `CheckExpired` TINYINT(1),
    IN `ShelfLife` TINYINT(1))
BEGIN
    SELECT pim.ItemCode, pim.ItemName, g.GRNNo, DATE(g.GRNDate) AS GRNDate, gi.Qty, pim.ShelfLife, DATE_ADD(DATE(g.GRNDate), INTERVAL IFNULL(pim.ShelfLife, 0) DAY) AS ExpiryDate
    FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = gi.PurchaseItemId LEFT JOIN CustomerMaster su ON su.CustomerId = g.SupplierId LEFT JOIN UOMMaster um ON um.UOMId = pim.UOMId LEFT JOIN PurchaseItemGroupMaster pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemTypeMaster pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId
    WHERE 1 = 1
      AND (IFNULL(CheckExpired, 0) = 0 OR DATE_ADD(DATE(g.GRNDate), INTERVAL IFNULL(pim.ShelfLife, 0) DAY) < CURDATE())
      AND (IFNULL(ShelfLife, 0) = 0 OR pim.ShelfLife = ShelfLife)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR g.GRNDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR g.GRNDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(ItemId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR gi.PurchaseItemId = ItemId)
      AND (IFNULL(ItemTypeId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemTypeId = ItemTypeId)
      AND (IFNULL(ItemCategoryId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemCategoryId = ItemCategoryId)
      AND (IFNULL(ItemGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemGroupId = ItemGroupId)
    ORDER BY ExpiryDate;
END //

DROP PROCEDURE IF EXISTS GetTopInvemtoryByStore //
CREATE PROCEDURE GetTopInvemtoryByStore(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `IsCasting` TINYINT(1),
    IN `IsInwardBatchWise` TINYINT(1),
    IN `CastingId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `CastingName` VARCHAR(500),
    IN `ItemGroupId` CHAR(36),
    IN `ItemSubGroupId` CHAR(36),
    IN `ItemtypeId` CHAR(36),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `StockFlag` INT)
BEGIN
    SELECT pl.PlantName, pim.ItemCode, pim.ItemName, SUM(ibs.BatchStock) AS Stock, ROUND(SUM(ibs.BatchStock * IFNULL(pim.Rate, 0)), 2) AS Value
    FROM ItemBatchStock ibs JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = ibs.PurchaseItemId LEFT JOIN UOMMaster um ON um.UOMId = pim.UOMId LEFT JOIN PurchaseItemGroupMaster pig ON pig.PurchaseItemGroupId = pim.PurchaseItemGroupId LEFT JOIN PurchaseItemTypeMaster pit ON pit.PurchaseItemTypeId = pim.PurchaseItemTypeId LEFT JOIN PlantMaster pl ON pl.PlantId = ibs.PlantId
    WHERE pim.IsDeleted = 0
      AND (IFNULL(ItemGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemGroupId = ItemGroupId)
      AND (IFNULL(ItemSubGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemCategoryId = ItemSubGroupId)
      AND (IFNULL(ItemtypeId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pim.PurchaseItemTypeId = ItemtypeId)
      AND ibs.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(ibs.PlantId, PlantId) > 0)
    GROUP BY pl.PlantName, pim.ItemCode, pim.ItemName
    ORDER BY Value DESC;
END //

DROP PROCEDURE IF EXISTS GetStockTransactionReport //
CREATE PROCEDURE GetStockTransactionReport(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `CastingId` CHAR(36),
    IN `IsTransection` TINYINT(1),
    IN `EntityId` INT,
    IN `WithBatchDetails` TINYINT(1))
BEGIN
    DECLARE opening DECIMAL(18,3) DEFAULT IFNULL((SELECT SUM(x.Qty) FROM (SELECT 'GRN' AS TransactionType, g.GRNDate AS Dt, g.GRNNo AS DocumentNo, pim.ItemName, gi.Qty FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = gi.PurchaseItemId WHERE g.EntityId = EntityId AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR gi.PurchaseItemId = CastingId) AND (IFNULL(StartDate, '0001-01-01') >= '1901-01-01' AND g.GRNDate < DATE(StartDate))
        UNION ALL SELECT 'Issue', mi.IssueDate, mi.IssueNo, pim.ItemName, -ii.Qty FROM MaterialIssue mi JOIN MaterialIssueItem ii ON ii.IssueId = mi.IssueId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = ii.PurchaseItemId WHERE mi.EntityId = EntityId AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ii.PurchaseItemId = CastingId) AND (IFNULL(StartDate, '0001-01-01') >= '1901-01-01' AND mi.IssueDate < DATE(StartDate))) x), 0);
    SELECT t.TransactionType, DATE(t.Dt) AS TransactionDate, t.DocumentNo, t.ItemName, t.Qty AS TransactionQty, opening + SUM(t.Qty) OVER (ORDER BY t.Dt, t.DocumentNo ROWS UNBOUNDED PRECEDING) - t.Qty AS StockQty, opening + SUM(t.Qty) OVER (ORDER BY t.Dt, t.DocumentNo ROWS UNBOUNDED PRECEDING) AS BalanceQty
    FROM (SELECT 'GRN' AS TransactionType, g.GRNDate AS Dt, g.GRNNo AS DocumentNo, pim.ItemName, gi.Qty FROM GRN g JOIN GRNItem gi ON gi.GRNId = g.GRNId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = gi.PurchaseItemId WHERE g.EntityId = EntityId AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR gi.PurchaseItemId = CastingId) AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR g.GRNDate >= DATE(StartDate)) AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR g.GRNDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
        UNION ALL SELECT 'Issue', mi.IssueDate, mi.IssueNo, pim.ItemName, -ii.Qty FROM MaterialIssue mi JOIN MaterialIssueItem ii ON ii.IssueId = mi.IssueId LEFT JOIN PurchaseItemMaster pim ON pim.PurchaseItemID = ii.PurchaseItemId WHERE mi.EntityId = EntityId AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR ii.PurchaseItemId = CastingId) AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR mi.IssueDate >= DATE(StartDate)) AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR mi.IssueDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))) t
    ORDER BY t.Dt, t.DocumentNo;
END //

DELIMITER ;
