DELIMITER //

DROP PROCEDURE IF EXISTS GetPatternCodeInRegister //
CREATE PROCEDURE GetPatternCodeInRegister(IN EntityId INT)
BEGIN
    SELECT DISTINCT pm.PatternId, pm.PatternCode FROM PatternIssueDetail d JOIN PatternIssue pi ON pi.PatternIssueId = d.PatternIssueId
    JOIN PatternMaster pm ON pm.PatternId = d.PatternId WHERE pi.EntityId = EntityId ORDER BY pm.PatternCode;
END //

DROP PROCEDURE IF EXISTS GetPatternIssueCode //
CREATE PROCEDURE GetPatternIssueCode(IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT pi.PatternIssueId, pi.PatternIssueCode FROM PatternIssue pi WHERE pi.EntityId = EntityId AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(pi.PlantId, PlantId)) ORDER BY pi.IssueDate DESC;
END //

DROP PROCEDURE IF EXISTS GetPatternIssueTo //
CREATE PROCEDURE GetPatternIssueTo()
BEGIN
    SELECT DISTINCT pi.IssueTo FROM PatternIssue pi WHERE pi.IssueTo IS NOT NULL AND pi.IssueTo <> '' ORDER BY pi.IssueTo;
END //

DROP PROCEDURE IF EXISTS GetPatternReleaseDeails //
CREATE PROCEDURE GetPatternReleaseDeails(IN PatternIssueId CHAR(36), IN PatternId CHAR(36), IN IssueTo VARCHAR(200), IN DateFrom DATETIME, IN DateTo DATETIME,
    IN EntityId INT, IN PlantId VARCHAR(200), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE vSize INT DEFAULT IF(PageSize > 0, PageSize, 2147483647);
    DECLARE vSkip INT DEFAULT IF(PageNumber > 1, (PageNumber - 1) * vSize, 0);
    SELECT pi.PatternIssueId, pi.PatternIssueCode, pi.IssueDate, pi.IssueTo, s.CustomerName AS SupplierName, pi.IsReturned,
        (SELECT COUNT(*) FROM PatternIssueDetail d WHERE d.PatternIssueId = pi.PatternIssueId) AS PatternCount
    FROM PatternIssue pi LEFT JOIN CustomerMaster s ON s.CustomerId = pi.SupplierId
    WHERE pi.EntityId = EntityId AND (PatternIssueId IS NULL OR PatternIssueId = '00000000-0000-0000-0000-000000000000' OR pi.PatternIssueId = PatternIssueId) AND (IssueTo IS NULL OR IssueTo = '' OR pi.IssueTo = IssueTo)
      AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000'
           OR EXISTS (SELECT 1 FROM PatternIssueDetail d WHERE d.PatternIssueId = pi.PatternIssueId AND d.PatternId = PatternId))
      AND (DateFrom < '1900-01-02' OR pi.IssueDate >= DateFrom) AND (DateTo < '1900-01-02' OR pi.IssueDate < DATE_ADD(DateTo, INTERVAL 1 DAY)) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(pi.PlantId, PlantId))
    ORDER BY pi.IssueDate DESC LIMIT vSkip, vSize;
END //

DROP PROCEDURE IF EXISTS GetTotalPatternReleaseDeails //
CREATE PROCEDURE GetTotalPatternReleaseDeails(IN PatternIssueId CHAR(36), IN PatternId CHAR(36), IN IssueTo VARCHAR(200), IN DateFrom DATETIME, IN DateTo DATETIME,
    IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT COUNT(*) FROM PatternIssue pi
    WHERE pi.EntityId = EntityId AND (PatternIssueId IS NULL OR PatternIssueId = '00000000-0000-0000-0000-000000000000' OR pi.PatternIssueId = PatternIssueId) AND (IssueTo IS NULL OR IssueTo = '' OR pi.IssueTo = IssueTo)
      AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000'
           OR EXISTS (SELECT 1 FROM PatternIssueDetail d WHERE d.PatternIssueId = pi.PatternIssueId AND d.PatternId = PatternId))
      AND (DateFrom < '1900-01-02' OR pi.IssueDate >= DateFrom) AND (DateTo < '1900-01-02' OR pi.IssueDate < DATE_ADD(DateTo, INTERVAL 1 DAY)) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(pi.PlantId, PlantId));
END //

DROP PROCEDURE IF EXISTS GetPatternIssueLines //
CREATE PROCEDURE GetPatternIssueLines(IN PatternIssueId CHAR(36), IN IsCoreBox TINYINT(1))
BEGIN
    SELECT d.PatternIssueId, d.PatternId, pm.PatternCode, c.CastingName, d.Quantity
    FROM PatternIssueDetail d JOIN PatternMaster pm ON pm.PatternId = d.PatternId LEFT JOIN CastingMaster c ON c.CastingId = pm.CastingId
    WHERE d.PatternIssueId = PatternIssueId AND pm.IsCoreBox = IsCoreBox ORDER BY pm.PatternCode;
END //

DROP PROCEDURE IF EXISTS GetPatternIssueDataForDownload //
CREATE PROCEDURE GetPatternIssueDataForDownload(IN PatternIssueId CHAR(36), IN PatternId CHAR(36), IN IssueTo VARCHAR(200), IN DateFrom DATETIME, IN DateTo DATETIME,
    IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT pi.PatternIssueCode, pi.IssueDate, pi.IssueTo, pm.PatternCode, d.Quantity, pi.IsReturned
    FROM PatternIssue pi JOIN PatternIssueDetail d ON d.PatternIssueId = pi.PatternIssueId JOIN PatternMaster pm ON pm.PatternId = d.PatternId
    WHERE pi.EntityId = EntityId AND (PatternIssueId IS NULL OR PatternIssueId = '00000000-0000-0000-0000-000000000000' OR pi.PatternIssueId = PatternIssueId) AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000' OR d.PatternId = PatternId)
      AND (IssueTo IS NULL OR IssueTo = '' OR pi.IssueTo = IssueTo) AND (DateFrom < '1900-01-02' OR pi.IssueDate >= DateFrom) AND (DateTo < '1900-01-02' OR pi.IssueDate < DATE_ADD(DateTo, INTERVAL 1 DAY)) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(pi.PlantId, PlantId))
    ORDER BY pi.IssueDate DESC, pm.PatternCode;
END //

DELIMITER ;
