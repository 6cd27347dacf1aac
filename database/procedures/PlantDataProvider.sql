DELIMITER //

DROP PROCEDURE IF EXISTS GetUserWisePlants //
CREATE PROCEDURE GetUserWisePlants(IN UserId INT, IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT p.PlantId, p.PlantName
    FROM PlantMaster p JOIN UserPlantMapping m ON m.PlantId = p.PlantId AND m.UserId = UserId
    WHERE p.EntityId = EntityId AND p.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(p.PlantId, PlantId) > 0)
    ORDER BY p.PlantName;
END //

DROP PROCEDURE IF EXISTS IsPlantwiseuser //
CREATE PROCEDURE IsPlantwiseuser(IN PlantId VARCHAR(500), IN EntityId INT)
BEGIN
    SELECT COUNT(*) FROM PlantMaster p
    WHERE p.EntityId = EntityId AND p.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(p.PlantId, PlantId) > 0);
END //

-- Production process: the melt plans of a day and a plan's melting details.

-- Melting plans (PlanType 2) of the day at the plant, with their melt numbers.
DROP PROCEDURE IF EXISTS GetMeltPlanNo //
CREATE PROCEDURE GetMeltPlanNo(IN PlanDate VARCHAR(30), IN PlantId VARCHAR(500))
BEGIN
    DECLARE vDate DATE DEFAULT IFNULL(STR_TO_DATE(PlanDate, '%d-%m-%Y'), DATE(PlanDate));
    SELECT p.PlanMasterId AS PlanMasterID, p.ProductionBatchNo AS MeltNo
    FROM PlanningMaster p
    WHERE p.IsDeleted = 0 AND p.PlanType = 2 AND p.PlanDate = vDate AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(p.PlantId, PlantId) > 0)
    ORDER BY p.ProductionBatchNo;
END //

-- A plan's melting details: shift, melt number, the heat already poured for it (furnace, melter, temperatures, charge) and the metal to pour.
DROP PROCEDURE IF EXISTS GetPlantPlanningDetail //
CREATE PROCEDURE GetPlantPlanningDetail(IN PlanMasterId VARCHAR(50))
BEGIN
    SELECT p.PlanMasterId AS PlanMasterID, b.Furnace, IFNULL(b.FurnaceId, 0) AS FurnaceId, sm.ShiftName AS Shift, IFNULL(p.ShiftId, 0) AS ShiftId, p.ProductionBatchNo AS Batchno,
           IFNULL(b.MetalId, (SELECT c.MetalId FROM PlanningTrans t JOIN CastingMaster c ON c.CastingId = t.CastingId WHERE t.PlanMasterId = p.PlanMasterId LIMIT 1)) AS MetalID,
           IFNULL(b.OperatorId, 0) AS MelterId, IFNULL(p.PlantId, 0) AS PlantId, IFNULL(CAST(b.MeltingTemp AS DOUBLE), 0) AS MeltingTemp,
           IFNULL(CAST(b.FirstBoxPouringTemp AS DOUBLE), 0) AS TappingTemp, b.ChargeName,
           IFNULL((SELECT SUM(t.PlanQty * IFNULL(c.GrossWeight, 0)) FROM PlanningTrans t JOIN CastingMaster c ON c.CastingId = t.CastingId WHERE t.PlanMasterId = p.PlanMasterId), 0) AS PouringWt
    FROM PlanningMaster p
    LEFT JOIN ShiftMaster sm ON sm.ShiftId = p.ShiftId
    LEFT JOIN ProductionBatch b ON b.BatchId = (SELECT pd.BatchId FROM PouringDetail pd WHERE pd.PlanMasterId = p.PlanMasterId ORDER BY pd.BatchId DESC LIMIT 1)
    WHERE p.PlanMasterId = PlanMasterId;
END //

DELIMITER ;
