DELIMITER //

DROP PROCEDURE IF EXISTS GetAllPatternReturnCode //
CREATE PROCEDURE GetAllPatternReturnCode(IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT r.PatternReturnId, r.ReturnCode FROM PatternReturn r WHERE r.EntityId = EntityId AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(r.PlantId, PlantId)) ORDER BY r.ReturnDate DESC;
END //

DROP PROCEDURE IF EXISTS PatternReturn_GetPatternCode //
CREATE PROCEDURE PatternReturn_GetPatternCode(IN EntityId INT)
BEGIN
    SELECT DISTINCT pm.PatternId, pm.PatternCode FROM PatternReturn r JOIN PatternMaster pm ON pm.PatternId = r.PatternId
    WHERE r.EntityId = EntityId ORDER BY pm.PatternCode;
END //

DROP PROCEDURE IF EXISTS PatternReturn_GetIssueCode //
CREATE PROCEDURE PatternReturn_GetIssueCode(IN EntityId INT)
BEGIN
    SELECT DISTINCT pi.PatternIssueId, pi.PatternIssueCode FROM PatternReturn r JOIN PatternIssue pi ON pi.PatternIssueId = r.PatternIssueId
    WHERE r.EntityId = EntityId ORDER BY pi.PatternIssueCode;
END //

DROP PROCEDURE IF EXISTS GetPatternReturnData //
CREATE PROCEDURE GetPatternReturnData(IN PatternReturnId CHAR(36), IN PatternIssueId CHAR(36), IN PatternId CHAR(36), IN DateFrom DATETIME, IN DateTo DATETIME,
    IN EntityId INT, IN PlantId VARCHAR(200), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE vSize INT DEFAULT IF(PageSize > 0, PageSize, 2147483647);
    DECLARE vSkip INT DEFAULT IF(PageNumber > 1, (PageNumber - 1) * vSize, 0);
    SELECT r.PatternReturnId, r.ReturnCode, r.ReturnDate, pi.PatternIssueCode, pm.PatternCode, r.Quantity
    FROM PatternReturn r LEFT JOIN PatternIssue pi ON pi.PatternIssueId = r.PatternIssueId LEFT JOIN PatternMaster pm ON pm.PatternId = r.PatternId
    WHERE r.EntityId = EntityId AND (PatternReturnId IS NULL OR PatternReturnId = '00000000-0000-0000-0000-000000000000' OR r.PatternReturnId = PatternReturnId) AND (PatternIssueId IS NULL OR PatternIssueId = '00000000-0000-0000-0000-000000000000' OR r.PatternIssueId = PatternIssueId) AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000' OR r.PatternId = PatternId)
      AND (DateFrom < '1900-01-02' OR r.ReturnDate >= DateFrom) AND (DateTo < '1900-01-02' OR r.ReturnDate < DATE_ADD(DateTo, INTERVAL 1 DAY)) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(r.PlantId, PlantId))
    ORDER BY r.ReturnDate DESC LIMIT vSkip, vSize;
END //

DROP PROCEDURE IF EXISTS GetTotalPatternReturnData //
CREATE PROCEDURE GetTotalPatternReturnData(IN PatternReturnId CHAR(36), IN PatternIssueId CHAR(36), IN PatternId CHAR(36), IN DateFrom DATETIME, IN DateTo DATETIME,
    IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT COUNT(*) FROM PatternReturn r
    WHERE r.EntityId = EntityId AND (PatternReturnId IS NULL OR PatternReturnId = '00000000-0000-0000-0000-000000000000' OR r.PatternReturnId = PatternReturnId) AND (PatternIssueId IS NULL OR PatternIssueId = '00000000-0000-0000-0000-000000000000' OR r.PatternIssueId = PatternIssueId) AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000' OR r.PatternId = PatternId)
      AND (DateFrom < '1900-01-02' OR r.ReturnDate >= DateFrom) AND (DateTo < '1900-01-02' OR r.ReturnDate < DATE_ADD(DateTo, INTERVAL 1 DAY)) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(r.PlantId, PlantId));
END //

DROP PROCEDURE IF EXISTS GetPatternReturnDataDownload //
CREATE PROCEDURE GetPatternReturnDataDownload(IN PatternReturnId CHAR(36), IN PatternIssueId CHAR(36), IN PatternId CHAR(36), IN DateFrom DATETIME, IN DateTo DATETIME,
    IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT r.ReturnCode, r.ReturnDate, pi.PatternIssueCode, pm.PatternCode, r.Quantity
    FROM PatternReturn r LEFT JOIN PatternIssue pi ON pi.PatternIssueId = r.PatternIssueId LEFT JOIN PatternMaster pm ON pm.PatternId = r.PatternId
    WHERE r.EntityId = EntityId AND (PatternReturnId IS NULL OR PatternReturnId = '00000000-0000-0000-0000-000000000000' OR r.PatternReturnId = PatternReturnId) AND (PatternIssueId IS NULL OR PatternIssueId = '00000000-0000-0000-0000-000000000000' OR r.PatternIssueId = PatternIssueId) AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000' OR r.PatternId = PatternId)
      AND (DateFrom < '1900-01-02' OR r.ReturnDate >= DateFrom) AND (DateTo < '1900-01-02' OR r.ReturnDate < DATE_ADD(DateTo, INTERVAL 1 DAY)) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(r.PlantId, PlantId))
    ORDER BY r.ReturnDate DESC;
END //

DELIMITER ;
