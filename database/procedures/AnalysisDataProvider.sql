

-- Reports, charts and dashboards
DELIMITER //

DROP PROCEDURE IF EXISTS CostingReportOptimise //
CREATE PROCEDURE CostingReportOptimise(IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `StartDate` DATETIME,
    IN `EndDate` DATETIME)
BEGIN
    SELECT cm.CastingCode, cm.CastingName, SUM(cp.ProdQnty) AS ProductionQty, ROUND(SUM(cp.ProdQnty * IFNULL(cm.NetWeight, 0)), 2) AS ProductionWeight,
        ROUND(IFNULL((SELECT AVG(ot.Rate) FROM OrderTrans ot WHERE ot.CastingId = cp.CastingId), 0), 2) AS SaleRate
    FROM CastingProductionView cp LEFT JOIN CastingMaster cm ON cm.CastingId = cp.CastingId
    WHERE IFNULL(cp.IsDeleted, 0) = 0 AND cp.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cp.PlantId, PlantId) > 0)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR cp.ProductionDate >= DATE(StartDate)) AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR cp.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
    GROUP BY cp.CastingId, cm.CastingCode, cm.CastingName ORDER BY cm.CastingName;
    SELECT ROUND(SUM(b.ChargingQty), 3) AS ChargedQty, ROUND(SUM(IFNULL(b.LossKg, 0)), 3) AS LossKg FROM BatchChargeConsumption b JOIN ProductionBatch pb ON pb.BatchId = b.BatchId
    WHERE pb.EntityId = EntityId AND pb.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pb.PlantId, PlantId) > 0) AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate >= DATE(StartDate)) AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR pb.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY));
END //

DELIMITER ;
