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

-- Reports, charts and dashboards

DROP PROCEDURE IF EXISTS GetAllDieCode //
CREATE PROCEDURE GetAllDieCode(IN `EntityID` INT,
    IN `DieNames` VARCHAR(500))
BEGIN
    SELECT pm.PatternId AS DieId, pm.DieCode FROM PatternMaster pm WHERE pm.EntityId = EntityID AND IFNULL(pm.DieCode, '') <> '' AND (IFNULL(DieNames, '') = '' OR FIND_IN_SET(pm.DieCode, DieNames) > 0) ORDER BY pm.DieCode;
END //

DROP PROCEDURE IF EXISTS GetAllDieName //
CREATE PROCEDURE GetAllDieName(IN `EntityID` INT)
BEGIN
    SELECT DISTINCT pm.DieCode AS DieName FROM PatternMaster pm WHERE pm.EntityId = EntityID AND IFNULL(pm.DieCode, '') <> '' ORDER BY pm.DieCode;
END //

DROP PROCEDURE IF EXISTS GetDieCode //
CREATE PROCEDURE GetDieCode(IN `EntityID` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT pm.PatternId AS DieID, pm.DieCode FROM PatternMaster pm WHERE pm.EntityId = EntityID AND IFNULL(pm.DieCode, '') <> '' AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pm.PlantId, PlantId) > 0) ORDER BY pm.DieCode;
END //

DROP PROCEDURE IF EXISTS GetCoreBoxPattern //
CREATE PROCEDURE GetCoreBoxPattern(IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT pm.PatternId, pm.PatternCode, cm.CastingName FROM PatternMaster pm LEFT JOIN CastingMaster cm ON cm.CastingId = pm.CastingId WHERE pm.IsCoreBox = 1 AND pm.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pm.PlantId, PlantId) > 0) ORDER BY pm.PatternCode;
END //

DROP PROCEDURE IF EXISTS GetIssuedPatternCode //
CREATE PROCEDURE GetIssuedPatternCode(IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT DISTINCT pm.PatternId, pm.PatternCode FROM PatternIssue pi JOIN PatternIssueDetail pd ON pd.PatternIssueId = pi.PatternIssueId JOIN PatternMaster pm ON pm.PatternId = pd.PatternId
    WHERE pi.IsReturned = 0 AND pi.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pi.PlantId, PlantId) > 0) ORDER BY pm.PatternCode;
END //

DROP PROCEDURE IF EXISTS GetPatternAgeReport //
CREATE PROCEDURE GetPatternAgeReport(IN `PatternId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `BeforeDays` INT,
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT pm.PatternCode, cm.CastingCode, cm.CastingName, cu.CustomerName, DATE(pm.CreatedOn) AS CreatedOn, DATEDIFF(CURDATE(), DATE(pm.CreatedOn)) AS AgeInDays
    FROM PatternMaster pm LEFT JOIN CastingMaster cm ON cm.CastingId = pm.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId
    WHERE 1 = 1
      AND (IFNULL(BeforeDays, 0) = 0 OR DATEDIFF(CURDATE(), DATE(pm.CreatedOn)) >= BeforeDays)
      AND (IFNULL(PatternId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pm.PatternId = PatternId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId)
      AND pm.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pm.PlantId, PlantId) > 0)
    ORDER BY AgeInDays DESC;
END //

DROP PROCEDURE IF EXISTS GetPatternAmortiseCostReportData //
CREATE PROCEDURE GetPatternAmortiseCostReportData(IN `PatternId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT pm.PatternCode, cm.CastingName, cu.CustomerName, IFNULL((SELECT SUM(pi.Quantity * pi.Rate) FROM PatternInward pi WHERE pi.PatternId = pm.PatternId), 0) AS PatternCost, IFNULL((SELECT SUM(cp.ProdQnty) FROM ProductionCasting cp JOIN ProductionBatch b ON b.BatchId = cp.BatchId WHERE cp.PatternId = pm.PatternId AND b.IsDeleted = 0 AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR b.ProductionDate >= DATE(StartDate)) AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR b.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))), 0) AS ProductionQty, ROUND(IFNULL((SELECT SUM(pi.Quantity * pi.Rate) FROM PatternInward pi WHERE pi.PatternId = pm.PatternId), 0) / NULLIF(IFNULL((SELECT SUM(cp.ProdQnty) FROM ProductionCasting cp JOIN ProductionBatch b ON b.BatchId = cp.BatchId WHERE cp.PatternId = pm.PatternId AND b.IsDeleted = 0 AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR b.ProductionDate >= DATE(StartDate)) AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR b.ProductionDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))), 0), 0), 4) AS CostPerPiece
    FROM PatternMaster pm LEFT JOIN CastingMaster cm ON cm.CastingId = pm.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = cm.CustomerId
    WHERE 1 = 1
      AND (IFNULL(PatternId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pm.PatternId = PatternId)
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CustomerId = CustomerId)
      AND pm.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pm.PlantId, PlantId) > 0)
    ORDER BY pm.PatternCode;
END //

DROP PROCEDURE IF EXISTS GetPatternIssueDetailByPatternId //
CREATE PROCEDURE GetPatternIssueDetailByPatternId(IN `PatternId` CHAR(36),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `CustomerId` CHAR(36))
BEGIN
    SELECT pi.PatternIssueCode, DATE(pi.IssueDate) AS IssueDate, su.CustomerName AS IssuedTo, pd.Quantity, pi.IsReturned FROM PatternIssue pi JOIN PatternIssueDetail pd ON pd.PatternIssueId = pi.PatternIssueId LEFT JOIN CustomerMaster su ON su.CustomerId = pi.SupplierId
    WHERE pd.PatternId = PatternId AND pi.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pi.PlantId, PlantId) > 0) ORDER BY pi.IssueDate;
END //

DROP PROCEDURE IF EXISTS GetPatternLogDetails //
CREATE PROCEDURE GetPatternLogDetails(IN `PatternId` CHAR(36))
BEGIN
    SELECT 'Issue' AS Activity, pi.PatternIssueCode AS DocumentNo, DATE(pi.IssueDate) AS ActivityDate, pd.Quantity FROM PatternIssue pi JOIN PatternIssueDetail pd ON pd.PatternIssueId = pi.PatternIssueId WHERE pd.PatternId = PatternId
    UNION ALL SELECT 'Return', pr.ReturnCode, DATE(pr.ReturnDate), pr.Quantity FROM PatternReturn pr WHERE pr.PatternId = PatternId
    UNION ALL SELECT 'Rework', rw.ReworkNo, DATE(rw.ReworkDate), 1 FROM PatternRework rw WHERE rw.PatternId = PatternId
    ORDER BY ActivityDate;
END //

DROP PROCEDURE IF EXISTS GetPlanningWisePatternListReportData //
CREATE PROCEDURE GetPlanningWisePatternListReportData(IN `PatternId` CHAR(36),
    IN `StartDate` DATETIME,
    IN `EndDate` DATETIME,
    IN `IsMelting` TINYINT(1),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT DATE(pm.PlanDate) AS PlanDate, pat.PatternCode, cm.CastingName, SUM(pt.PlanQty) AS PlanQty FROM PlanningMaster pm JOIN PlanningTrans pt ON pt.PlanMasterId = pm.PlanMasterId LEFT JOIN PatternMaster pat ON pat.PatternId = pt.PatternId LEFT JOIN CastingMaster cm ON cm.CastingId = pt.CastingId
    WHERE pm.IsDeleted = 0 AND pm.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(pm.PlantId, PlantId) > 0) AND (IFNULL(PatternId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR pt.PatternId = PatternId)
      AND (IFNULL(StartDate, '0001-01-01') < '1901-01-01' OR pm.PlanDate >= DATE(StartDate)) AND (IFNULL(EndDate, '0001-01-01') < '1901-01-01' OR pm.PlanDate < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY))
    GROUP BY DATE(pm.PlanDate), pat.PatternCode, cm.CastingName ORDER BY PlanDate;
END //

DROP PROCEDURE IF EXISTS GetTool //
CREATE PROCEDURE GetTool(IN `EntityId` INT)
BEGIN
    SELECT pm.PatternId AS Id, pm.PatternCode AS Name, pm.IsCoreBox AS Type, IFNULL(pm.DieCode, '') AS Value FROM PatternMaster pm WHERE pm.EntityId = EntityId AND pm.IsActive = 1 ORDER BY pm.PatternCode;
END //

DROP PROCEDURE IF EXISTS GetToolData //
CREATE PROCEDURE GetToolData(IN `EntityId` INT,
    IN `Id` CHAR(36),
    IN `ReportId` TINYINT(1))
BEGIN
    SELECT pm.PatternCode, cm.CastingName, pi.PatternIssueCode, DATE(pi.IssueDate) AS IssueDate, pd.Quantity FROM PatternMaster pm LEFT JOIN CastingMaster cm ON cm.CastingId = pm.CastingId LEFT JOIN PatternIssueDetail pd ON pd.PatternId = pm.PatternId LEFT JOIN PatternIssue pi ON pi.PatternIssueId = pd.PatternIssueId
    WHERE pm.EntityId = EntityId AND (IFNULL(Id, '') = '' OR pm.PatternId = Id) ORDER BY pi.IssueDate;
END //

DROP PROCEDURE IF EXISTS GetPatternMethodCard_Reports //
CREATE PROCEDURE GetPatternMethodCard_Reports(IN `PatternId` CHAR(36),
    IN `EntityId` INT,
    IN `IsActive` TINYINT(1))
BEGIN
    SELECT pm.PatternId, pm.PatternCode, pm.DieCode, c.CastingCode, c.CastingName, c.DrawingNo, c.GrossWeight, c.NetWeight, m.MetalName, pm.CavityCount, pm.MoldBoxSize, pm.MatchPlateSize, pm.Dimension, pm.Specification FROM PatternMaster pm LEFT JOIN CastingMaster c ON c.CastingId = pm.CastingId LEFT JOIN MetalMaster m ON m.MetalId = c.MetalId WHERE pm.PatternId = PatternId AND pm.EntityId = EntityId;
    SELECT p.ProcessName, rc.Sequence FROM PatternMaster pm JOIN CastingRouteCard rc ON rc.CastingId = pm.CastingId LEFT JOIN ProcessMaster p ON p.ProcessId = rc.ProcessId WHERE pm.PatternId = PatternId ORDER BY rc.Sequence;
    SELECT ch.PatternId, ch.PatternCode FROM PatternMaster ch WHERE ch.ParentPatternId = PatternId OR ch.PatternId = PatternId;
    SELECT ci.FilePath, ci.FileName FROM PatternMaster pm JOIN CastingImage ci ON ci.CastingId = pm.CastingId WHERE pm.PatternId = PatternId;
    SELECT '' AS TopChill FROM PatternMaster pm WHERE 1 = 0;
    SELECT cb.CoreBoxName, cb.Cavity, cb.ApxWt FROM PatternMaster pm JOIN CoreStock cs ON cs.PatternId = pm.PatternId JOIN CoreBoxMaster cb ON cb.CoreId = cs.CoreId WHERE pm.PatternId = PatternId;
    SELECT '' AS FilePath FROM PatternMaster pm WHERE 1 = 0;
END //

DELIMITER ;
