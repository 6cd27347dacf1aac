

-- Reports, charts and dashboards
DELIMITER //

DROP PROCEDURE IF EXISTS CastingWIP //
CREATE PROCEDURE CastingWIP(IN `CastingName` VARCHAR(500),
    IN `CastingId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `EntityId` INT,
    IN `MetalId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT cm.CastingName, cm.CastingCode, cm.MetalId, mm.MetalName, cm.CastingId, SUM(cs.Qty) AS Stock, ROUND(SUM(cs.Qty * IFNULL(cm.NetWeight, 0)), 2) AS TotalWeight
    FROM CastingStock cs JOIN CastingMaster cm ON cm.CastingId = cs.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE cs.Stage <> 'FG' AND cs.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cs.PlantId, PlantId) > 0)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cs.CastingId = CastingId) AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId) AND (IFNULL(MetalId, 0) = 0 OR cm.MetalId = MetalId)
    GROUP BY cm.CastingName, cm.CastingCode, cm.MetalId, mm.MetalName, cm.CastingId
    ORDER BY cm.CastingName;
END //

DROP PROCEDURE IF EXISTS CastingWIPDetail //
CREATE PROCEDURE CastingWIPDetail(IN `CastingId` CHAR(36),
    IN `MetalId` INT)
BEGIN
    SELECT IFNULL(pr.ProcessName, cs.Stage) AS ProcessName, SUM(cs.Qty) AS InhouseStock, IFNULL((SELECT SUM(jo.Qty - jo.ReturnedQty) FROM JobOutChallan jo WHERE jo.CastingId = CastingId), 0) AS JobOutStock,
        ROUND(SUM(cs.Qty * IFNULL(cm.NetWeight, 0)), 2) AS InhouseTotalWeight, ROUND(IFNULL((SELECT SUM(jo.Qty - jo.ReturnedQty) FROM JobOutChallan jo WHERE jo.CastingId = CastingId), 0) * MAX(IFNULL(cm.NetWeight, 0)), 2) AS JobOutTotalWeight
    FROM CastingStock cs JOIN CastingMaster cm ON cm.CastingId = cs.CastingId LEFT JOIN ProcessMaster pr ON pr.ProcessId = cs.ProcessId
    WHERE cs.CastingId = CastingId AND (IFNULL(MetalId, 0) = 0 OR cm.MetalId = MetalId)
    GROUP BY IFNULL(pr.ProcessName, cs.Stage);
END //

DELIMITER ;
