

-- Reports, charts and dashboards
DELIMITER //

DROP PROCEDURE IF EXISTS GetInventoryReport //
CREATE PROCEDURE GetInventoryReport(IN `CastingId` CHAR(36),
    IN `CastingName` VARCHAR(500),
    IN `CustomerId` CHAR(36),
    IN `MetalId` INT,
    IN `BatchId` INT,
    IN `ShowHeatWise` TINYINT(1),
    IN `IsKg` TINYINT(1),
    IN `ShowHeatCodeWise` TINYINT(1),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `HeatCode` VARCHAR(500),
    IN `IsMachineShopdays` INT,
    IN `Days` INT,
    IN `Iscustomerwise` TINYINT(1),
    IN `CustomerGroupId` CHAR(36))
BEGIN
    SELECT cm.CastingCode, cm.CastingName, mm.MetalName, cu.CustomerName, IFNULL(pr.ProcessName, cs.Stage) AS Stage, IF(IFNULL(ShowHeatWise, 0) = 1, cs.HeatNo, '') AS HeatNo, IF(IFNULL(ShowHeatCodeWise, 0) = 1, cs.HeatCode, '') AS HeatCode, SUM(cs.Qty) AS Qty, ROUND(SUM(cs.Qty * IFNULL(cm.NetWeight, 0)), 2) AS TotalWeight
    FROM CastingStock cs JOIN CastingMaster cm ON cm.CastingId = cs.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId LEFT JOIN ProcessMaster pr ON pr.ProcessId = cs.ProcessId
    WHERE 1 = 1
      AND (IFNULL(BatchId, 0) = 0 OR cs.HeatNo = (SELECT b.HeatNo FROM ProductionBatch b WHERE b.BatchId = BatchId))
      AND (IFNULL(CustomerGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cu.CustomerGroupId = CustomerGroupId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cs.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId)
      AND (IFNULL(MetalId, 0) = 0 OR cm.MetalId = MetalId)
      AND cs.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cs.PlantId, PlantId) > 0)
      AND (IFNULL(HeatCode, '') = '' OR cs.HeatCode = HeatCode)
    GROUP BY cm.CastingCode, cm.CastingName, mm.MetalName, cu.CustomerName, IFNULL(pr.ProcessName, cs.Stage), IF(IFNULL(ShowHeatWise, 0) = 1, cs.HeatNo, ''), IF(IFNULL(ShowHeatCodeWise, 0) = 1, cs.HeatCode, '')
    ORDER BY cm.CastingName;
    SELECT IFNULL(pr.ProcessName, cs.Stage) AS Stage, SUM(cs.Qty) AS Qty FROM CastingStock cs LEFT JOIN ProcessMaster pr ON pr.ProcessId = cs.ProcessId WHERE cs.EntityId = EntityId GROUP BY IFNULL(pr.ProcessName, cs.Stage);
END //

DROP PROCEDURE IF EXISTS GetInventoryReportValueWise //
CREATE PROCEDURE GetInventoryReportValueWise(IN `CastingId` CHAR(36),
    IN `CastingName` VARCHAR(500),
    IN `CustomerId` CHAR(36),
    IN `MetalId` INT,
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `CustomerGroupId` CHAR(36))
BEGIN
    SELECT cm.CastingCode, cm.CastingName, mm.MetalName, cu.CustomerName, SUM(cs.Qty) AS Qty, ROUND(SUM(cs.Qty * IFNULL(cm.NetWeight, 0)), 2) AS TotalWeight, ROUND(SUM(cs.Qty * IFNULL((SELECT MAX(ot.Rate) FROM OrderTrans ot WHERE ot.CastingId = cs.CastingId), 0)), 2) AS Value
    FROM CastingStock cs JOIN CastingMaster cm ON cm.CastingId = cs.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId LEFT JOIN ProcessMaster pr ON pr.ProcessId = cs.ProcessId
    WHERE 1 = 1
      AND (IFNULL(CustomerGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cu.CustomerGroupId = CustomerGroupId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cs.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId)
      AND (IFNULL(MetalId, 0) = 0 OR cm.MetalId = MetalId)
      AND cs.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cs.PlantId, PlantId) > 0)
    GROUP BY cm.CastingCode, cm.CastingName, mm.MetalName, cu.CustomerName
    ORDER BY cm.CastingName;
    SELECT ROUND(SUM(cs.Qty * IFNULL(cm.NetWeight, 0)), 2) AS TotalWeight FROM CastingStock cs JOIN CastingMaster cm ON cm.CastingId = cs.CastingId WHERE cs.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS GetHeatWiseInventory //
CREATE PROCEDURE GetHeatWiseInventory(IN `CastingId` CHAR(36),
    IN `BatchId` INT)
BEGIN
    SELECT cs.HeatNo, cs.HeatCode, IFNULL(pr.ProcessName, cs.Stage) AS Stage, SUM(cs.Qty) AS Qty
    FROM CastingStock cs JOIN CastingMaster cm ON cm.CastingId = cs.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId LEFT JOIN ProcessMaster pr ON pr.ProcessId = cs.ProcessId
    WHERE 1 = 1
      AND (IFNULL(BatchId, 0) = 0 OR cs.HeatNo = (SELECT b.HeatNo FROM ProductionBatch b WHERE b.BatchId = BatchId))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cs.CastingId = CastingId)
    GROUP BY cs.HeatNo, cs.HeatCode, IFNULL(pr.ProcessName, cs.Stage)
    ORDER BY cs.HeatNo;
END //

DROP PROCEDURE IF EXISTS GetCustomerWiseStockBreakup //
CREATE PROCEDURE GetCustomerWiseStockBreakup(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `CastingId` CHAR(36),
    IN `CastingName` VARCHAR(500),
    IN `CustomerId` CHAR(36),
    IN `CustomerOrderId` CHAR(36),
    IN `Active` TINYINT(1),
    IN `IsProductionDate` TINYINT(1),
    IN `IsUOM` TINYINT(1),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT cu.CustomerName, cm.CastingCode, cm.CastingName, SUM(cs.Qty) AS Qty, ROUND(SUM(cs.Qty * IFNULL(cm.NetWeight, 0)), 2) AS TotalWeight
    FROM CastingStock cs JOIN CastingMaster cm ON cm.CastingId = cs.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId LEFT JOIN ProcessMaster pr ON pr.ProcessId = cs.ProcessId
    WHERE 1 = 1
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR cs.ProductionDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR cs.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cs.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId)
      AND cs.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cs.PlantId, PlantId) > 0)
    GROUP BY cu.CustomerName, cm.CastingCode, cm.CastingName
    ORDER BY cu.CustomerName, cm.CastingName;
END //

DROP PROCEDURE IF EXISTS GetCustomerwiseCastingwiseStockBreakup //
CREATE PROCEDURE GetCustomerwiseCastingwiseStockBreakup(IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `CastingId` CHAR(36),
    IN `PatternId` CHAR(36),
    IN `CastingName` VARCHAR(500),
    IN `CustomerId` CHAR(36),
    IN `CustomerGroupId` CHAR(36),
    IN `MetalId` INT,
    IN `IsProductionDate` TINYINT(1),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `PageType` INT,
    IN `PlantIdInt` INT,
    IN `OrderApprovalRequire` TINYINT(1))
BEGIN
    SELECT cu.CustomerName, cm.CastingCode, cm.CastingName, IFNULL(pr.ProcessName, cs.Stage) AS Stage, SUM(cs.Qty) AS Qty
    FROM CastingStock cs JOIN CastingMaster cm ON cm.CastingId = cs.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId LEFT JOIN ProcessMaster pr ON pr.ProcessId = cs.ProcessId
    WHERE 1 = 1
      AND (IFNULL(PatternId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.PatternId = PatternId)
      AND (IFNULL(CustomerGroupId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cu.CustomerGroupId = CustomerGroupId)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR cs.ProductionDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR cs.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cs.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId)
      AND (IFNULL(MetalId, 0) = 0 OR cm.MetalId = MetalId)
      AND cs.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cs.PlantId, PlantId) > 0)
    GROUP BY cu.CustomerName, cm.CastingCode, cm.CastingName, IFNULL(pr.ProcessName, cs.Stage)
    ORDER BY cu.CustomerName, cm.CastingName;
END //

DROP PROCEDURE IF EXISTS GetStockTransferBreakUp //
CREATE PROCEDURE GetStockTransferBreakUp(IN `CustomerId` CHAR(36),
    IN `StartDate` DATETIME,
    IN `EndDate` DATETIME)
BEGIN
    SELECT cm.CastingCode, cm.CastingName, DATE_FORMAT(cs.ProductionDate, '%d-%m-%Y') AS ProcessDate, SUM(cs.Qty) AS TransferQty, ROUND(SUM(cs.Qty * IFNULL(cm.NetWeight, 0)), 2) AS TransferKg
    FROM CastingStock cs JOIN CastingMaster cm ON cm.CastingId = cs.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId LEFT JOIN ProcessMaster pr ON pr.ProcessId = cs.ProcessId
    WHERE 1 = 1
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR cs.ProductionDate >= DATE(StartDate))
      AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR cs.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
    GROUP BY cm.CastingCode, cm.CastingName, DATE(cs.ProductionDate), DATE_FORMAT(cs.ProductionDate, '%d-%m-%Y')
    ORDER BY DATE(cs.ProductionDate);
END //

DROP PROCEDURE IF EXISTS GetWipProcessCost //
CREATE PROCEDURE GetWipProcessCost(IN `CastingId` CHAR(36),
    IN `CastingName` VARCHAR(500),
    IN `EntityId` INT,
    IN `ProcessId` CHAR(36),
    IN `MetalId` INT,
    IN `Ispendingcost` TINYINT(1))
BEGIN
    SELECT pr.ProcessName, cm.CastingCode, cm.CastingName, SUM(cs.Qty) AS Qty
    FROM CastingStock cs JOIN CastingMaster cm ON cm.CastingId = cs.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId LEFT JOIN ProcessMaster pr ON pr.ProcessId = cs.ProcessId
    WHERE 1 = 1
      AND cs.Stage <> 'FG'
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cs.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND cs.EntityId = EntityId
      AND (IFNULL(ProcessId, '') IN ('', '0', '00000000-0000-0000-0000-000000000000') OR cs.ProcessId = ProcessId)
      AND (IFNULL(MetalId, 0) = 0 OR cm.MetalId = MetalId)
    GROUP BY pr.ProcessName, cm.CastingCode, cm.CastingName
    ORDER BY pr.ProcessName;
END //

DROP PROCEDURE IF EXISTS GetCastingTransectionReport //
CREATE PROCEDURE GetCastingTransectionReport(IN `CastingId` CHAR(36),
    IN `MetalId` INT,
    IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `IsTransection` TINYINT(1))
BEGIN
    DECLARE opening DECIMAL(18,3) DEFAULT IFNULL((SELECT SUM(x.Qty) FROM (SELECT 'Production' AS TransactionType, cp.ProductionDate AS Dt, cp.EntryNo AS DocumentNo, cp.ProdQnty AS Qty FROM CastingProductionView cp WHERE cp.CastingId = CastingId AND IFNULL(cp.IsDeleted, 0) = 0 AND (IFNULL(StartDate, '0001-01-01') >= '1901-01-01' AND cp.ProductionDate < DATE(StartDate))
        UNION ALL SELECT 'Dispatch', dm.DispatchDate, dm.DispatchSlipNo, -dt.Qty FROM DispatchTrans dt JOIN DispatchMaster dm ON dm.DispatchID = dt.DispatchID WHERE dt.CastingId = CastingId AND dm.IsDeleted = 0 AND dm.IsCancel = 0 AND (IFNULL(StartDate, '0001-01-01') >= '1901-01-01' AND dm.DispatchDate < DATE(StartDate))) x), 0);
    SELECT t.TransactionType, DATE(t.Dt) AS TransactionDate, t.DocumentNo, t.Qty AS TransactionQty, opening + SUM(t.Qty) OVER (ORDER BY t.Dt, t.DocumentNo ROWS UNBOUNDED PRECEDING) - t.Qty AS StockQty, opening + SUM(t.Qty) OVER (ORDER BY t.Dt, t.DocumentNo ROWS UNBOUNDED PRECEDING) AS BalanceQty
    FROM (SELECT 'Production' AS TransactionType, cp.ProductionDate AS Dt, cp.EntryNo AS DocumentNo, cp.ProdQnty AS Qty FROM CastingProductionView cp WHERE cp.CastingId = CastingId AND IFNULL(cp.IsDeleted, 0) = 0 AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR cp.ProductionDate >= DATE(StartDate)) AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR cp.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
        UNION ALL SELECT 'Dispatch', dm.DispatchDate, dm.DispatchSlipNo, -dt.Qty FROM DispatchTrans dt JOIN DispatchMaster dm ON dm.DispatchID = dt.DispatchID WHERE dt.CastingId = CastingId AND dm.IsDeleted = 0 AND dm.IsCancel = 0 AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate >= DATE(StartDate)) AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR dm.DispatchDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))) t
    ORDER BY t.Dt, t.DocumentNo;
    SELECT IFNULL(SUM(re.Quantity), 0) AS RejectedQty FROM RejectionEntry re WHERE re.CastingId = CastingId AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR re.RejectionDate >= DATE(StartDate)) AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR re.RejectionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY));
    SELECT IFNULL(SUM(jo.Qty - jo.ReturnedQty), 0) AS JOPendingQty FROM JobOutChallan jo WHERE jo.CastingId = CastingId;
END //

DELIMITER ;
