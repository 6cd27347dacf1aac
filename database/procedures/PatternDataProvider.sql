DELIMITER //

-- Patterns for molding with their casting; PlanMasterId narrows to the patterns of a plan,
-- IsOnlyPattern gives one row per pattern.
DROP PROCEDURE IF EXISTS GetBlockPattern //
CREATE PROCEDURE GetBlockPattern(IN PatternId CHAR(36), IN CastingName VARCHAR(200), IN CastingId CHAR(36), IN EntityId INT, IN PlantId VARCHAR(500),
    IN PlanMasterId BIGINT, IN FromPlantId BIGINT, IN PageNumber INT, IN PageSize INT, IN IsOnlyPattern TINYINT(1))
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT DISTINCT pm.PatternId, pm.PatternCode, IF(IsOnlyPattern, NULL, cm.CastingId) AS CastingId, IF(IsOnlyPattern, NULL, cm.CastingName) AS CastingName,
        IF(IsOnlyPattern, NULL, cm.CastingCode) AS CastingCode, pm.CavityCount AS Cavity, pm.MoldBoxSize, pm.MoldLineId
    FROM PatternMaster pm
    LEFT JOIN CastingMaster cm ON cm.CastingId = pm.CastingId
    WHERE pm.EntityId = EntityId AND pm.IsActive = 1
      AND (IFNULL(PlantId, '') = '' OR pm.PlantId IS NULL OR FIND_IN_SET(pm.PlantId, PlantId))
      AND (IFNULL(FromPlantId, 0) = 0 OR pm.PlantId = FromPlantId)
      AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000' OR pm.PatternId = PatternId)
      AND (CastingId IS NULL OR CastingId = '00000000-0000-0000-0000-000000000000' OR pm.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(PlanMasterId, 0) = 0 OR EXISTS (SELECT 1 FROM PlanningTrans pt WHERE pt.PlanMasterId = PlanMasterId AND pt.PatternId = pm.PatternId))
    ORDER BY pm.PatternCode
    LIMIT ofs, lim;
END //

DELIMITER ;
