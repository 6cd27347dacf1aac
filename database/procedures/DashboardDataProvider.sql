

-- Reports, charts and dashboards
DELIMITER //

DROP PROCEDURE IF EXISTS GetRejectionByReason //
CREATE PROCEDURE GetRejectionByReason(IN `CastingID` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `MetalID` INT,
    IN `CastingName` VARCHAR(500),
    IN `OperatorID` INT,
    IN `Furnace` VARCHAR(500),
    IN `Shift` VARCHAR(500),
    IN `IsProductionDate` TINYINT(1),
    IN `ProductionDateFrom` DATETIME,
    IN `ProductionDateTo` DATETIME,
    IN `MetalType` VARCHAR(500),
    IN `ComponentId` CHAR(36),
    IN `EntityId` INT,
    IN `PlantIdString` VARCHAR(500),
    IN `IsPOPlantWiseUser` INT)
BEGIN
    SELECT rm.ReasonName AS Reason, SUM(re.Quantity) AS RejectedQty, ROUND(SUM(re.Quantity * IFNULL(cm.NetWeight, 0)), 2) AS RejectedWeight
    FROM RejectionEntry re LEFT JOIN ReasonMaster rm ON rm.ReasonId = re.ReasonId LEFT JOIN CastingMaster cm ON cm.CastingId = re.CastingId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId LEFT JOIN ProductionBatch pb ON pb.BatchId = re.BatchId
    WHERE 1 = 1
      AND (IFNULL(Furnace, '') = '' OR FIND_IN_SET(pb.FurnaceId, Furnace) > 0)
      AND (IFNULL(CastingID, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR re.CastingId = CastingID)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId)
      AND (IFNULL(MetalID, 0) = 0 OR cm.MetalId = MetalID)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(MetalType, '') = '' OR mm.MetalType = MetalType)
      AND re.EntityId = EntityId
      AND re.IsDeleted = 0
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(re.PlantId, PlantIdString) > 0)
      AND (IFNULL(ProductionDateFrom, '0001-01-01') < '1901-01-01' OR IF(IFNULL(IsProductionDate, 0) = 1, pb.ProductionDate, re.RejectionDate) >= DATE(ProductionDateFrom))
      AND (IFNULL(ProductionDateTo, '0001-01-01') < '1901-01-01' OR IF(IFNULL(IsProductionDate, 0) = 1, pb.ProductionDate, re.RejectionDate) < DATE_ADD(DATE(ProductionDateTo), INTERVAL 1 DAY))
    GROUP BY rm.ReasonName
    ORDER BY RejectedQty DESC;
END //

DROP PROCEDURE IF EXISTS IsPOPlantWiseUser //
CREATE PROCEDURE IsPOPlantWiseUser(IN `EntityID` BIGINT)
BEGIN
    SELECT DISTINCT cm.CastingId FROM CastingMaster cm JOIN PurchaseOrderMaster pom ON pom.CastingId = cm.CastingId WHERE pom.EntityId = EntityID AND pom.IsDeleted = 0;
END //

DELIMITER ;
