DELIMITER //

-- A casting's stock in each stage, with what is out at job work.
DROP PROCEDURE IF EXISTS GetStockBreakUp //
CREATE PROCEDURE GetStockBreakUp(IN CastingId CHAR(36), IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT cs.Stage, SUM(cs.Qty) AS Qty
    FROM CastingStock cs
    WHERE cs.CastingId = CastingId AND cs.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cs.PlantId, PlantId))
    GROUP BY cs.Stage
    UNION ALL
    SELECT 'Job Work', SUM(j.Qty - j.ReturnedQty)
    FROM JobOutChallan j
    WHERE j.CastingId = CastingId AND j.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(j.PlantId, PlantId))
    HAVING SUM(j.Qty - j.ReturnedQty) <> 0;
END //

-- A casting's in-house stock per heat and stage.
DROP PROCEDURE IF EXISTS GetInhouseCastingStock //
CREATE PROCEDURE GetInhouseCastingStock(IN CastingId CHAR(36))
BEGIN
    SELECT c.CastingCode, c.CastingName, cs.HeatNo, cs.Stage, cs.PlantId, SUM(cs.Qty) AS Qty
    FROM CastingStock cs LEFT JOIN CastingMaster c ON c.CastingId = cs.CastingId
    WHERE cs.CastingId = CastingId
    GROUP BY c.CastingCode, c.CastingName, cs.HeatNo, cs.Stage, cs.PlantId
    HAVING SUM(cs.Qty) <> 0
    ORDER BY cs.HeatNo, cs.Stage;
END //

DELIMITER ;
