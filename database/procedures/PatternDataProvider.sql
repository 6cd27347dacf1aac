DELIMITER //

DROP PROCEDURE IF EXISTS GetPatternCode //
CREATE PROCEDURE GetPatternCode(IN EntityId INT, IN PlantId VARCHAR(200), IN CustomerId CHAR(36), IN CastingName VARCHAR(200), IN CastingId CHAR(36))
BEGIN
    SELECT DISTINCT pm.PatternId, pm.PatternCode FROM PatternMaster pm LEFT JOIN CastingMaster c ON c.CastingId = pm.CastingId
    WHERE pm.EntityId = EntityId AND pm.IsActive = 1 AND pm.IsCoreBox = 0 AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(pm.PlantId, PlantId)) AND (CastingId IS NULL OR CastingId = '00000000-0000-0000-0000-000000000000' OR pm.CastingId = CastingId)
      AND (CastingName IS NULL OR CastingName = '' OR c.CastingName = CastingName)
      AND (CustomerId IS NULL OR CustomerId = '00000000-0000-0000-0000-000000000000'
           OR EXISTS (SELECT 1 FROM CustomerPatternMapping cpm WHERE cpm.PatternId = pm.PatternId AND cpm.CustomerId = CustomerId))
    ORDER BY pm.PatternCode;
END //

DROP PROCEDURE IF EXISTS GetPatternListWithPlantMapping //
CREATE PROCEDURE GetPatternListWithPlantMapping(IN EntityId INT, IN PageType INT, IN IsEdit TINYINT(1), IN PlantIdString VARCHAR(200))
BEGIN
    SELECT pm.PatternId, pm.PatternCode, pm.CastingId, c.CastingName, pm.PlantId, pm.IsActive
    FROM PatternMaster pm LEFT JOIN CastingMaster c ON c.CastingId = pm.CastingId
    WHERE pm.EntityId = EntityId AND (IsEdit = 1 OR pm.IsActive = 1) AND pm.IsCoreBox = IF(PageType = 2, 1, 0)
      AND (PlantIdString IS NULL OR PlantIdString = '' OR FIND_IN_SET(pm.PlantId, PlantIdString))
    ORDER BY pm.PatternCode;
END //

DROP PROCEDURE IF EXISTS Get_DieCode //
CREATE PROCEDURE Get_DieCode()
BEGIN
    SELECT DISTINCT pm.DieCode FROM PatternMaster pm WHERE pm.DieCode IS NOT NULL AND pm.DieCode <> '' ORDER BY pm.DieCode;
END //

DROP PROCEDURE IF EXISTS GetPatternDieCode //
CREATE PROCEDURE GetPatternDieCode(IN PatternId CHAR(36), IN EntityId INT)
BEGIN
    SELECT pm.PatternId, pm.PatternCode, pm.DieCode FROM PatternMaster pm
    WHERE pm.EntityId = EntityId AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000' OR pm.PatternId = PatternId) AND pm.DieCode IS NOT NULL AND pm.DieCode <> '' ORDER BY pm.DieCode;
END //

DROP PROCEDURE IF EXISTS GetPatternIssueReports //
CREATE PROCEDURE GetPatternIssueReports(IN PatternIssueId CHAR(36))
BEGIN
    SELECT pi.PatternIssueId, pi.PatternIssueCode, pi.IssueDate, pi.IssueTo, s.CustomerName AS SupplierName
    FROM PatternIssue pi LEFT JOIN CustomerMaster s ON s.CustomerId = pi.SupplierId WHERE pi.PatternIssueId = PatternIssueId;
    SELECT pm.PatternCode, c.CastingName, d.Quantity FROM PatternIssueDetail d JOIN PatternMaster pm ON pm.PatternId = d.PatternId
    LEFT JOIN CastingMaster c ON c.CastingId = pm.CastingId WHERE d.PatternIssueId = PatternIssueId ORDER BY pm.PatternCode;
END //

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
