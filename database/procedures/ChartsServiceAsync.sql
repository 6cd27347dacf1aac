DELIMITER //

-- The charts ChartsServiceAsync reads through the generic query service. P_Parameter 4: the amount
-- delivered per day by the entity's plants (PlantIdString: ids separated by commas, empty for all).
DROP PROCEDURE IF EXISTS App_ManagCharts //
CREATE PROCEDURE App_ManagCharts(IN P_Parameter INT, IN EntityID BIGINT, IN PlantIdString VARCHAR(500))
BEGIN
    IF P_Parameter = 4 THEN
        SELECT DATE(dm.DispatchDate) AS `Date`, SUM(dt.Qty * dt.Rate) AS TotalDeliverdAmount
        FROM DispatchMaster dm
        JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID
        WHERE dm.EntityId = EntityID AND dm.IsDeleted = 0 AND dm.IsCancel = 0
          AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(dm.PlantId, PlantIdString) > 0)
        GROUP BY DATE(dm.DispatchDate)
        ORDER BY DATE(dm.DispatchDate);
    END IF;
END //

DELIMITER ;
