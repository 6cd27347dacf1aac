DELIMITER //

DROP PROCEDURE IF EXISTS GetALLInActiveEmployeeDetail //
CREATE PROCEDURE GetALLInActiveEmployeeDetail(IN EntityId INT)
BEGIN
    SELECT e.EmployeeId, e.EmployeeName, e.IsActive FROM EmployeeMaster e WHERE e.EntityId = EntityId AND e.IsDeleted = 0 ORDER BY e.EmployeeName;
END //

DROP PROCEDURE IF EXISTS GetPatternReworkMasterDetail //
CREATE PROCEDURE GetPatternReworkMasterDetail(IN PatternReworkId CHAR(36), IN PatternId CHAR(36), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT,
    IN PlantId VARCHAR(200), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE vSize INT DEFAULT IF(PageSize > 0, PageSize, 2147483647);
    DECLARE vSkip INT DEFAULT IF(PageNumber > 1, (PageNumber - 1) * vSize, 0);
    SELECT w.PatternReworkId, w.ReworkNo, w.ReworkDate, pm.PatternCode, e.EmployeeName, w.Remarks
    FROM PatternRework w LEFT JOIN PatternMaster pm ON pm.PatternId = w.PatternId LEFT JOIN EmployeeMaster e ON e.EmployeeId = w.EmployeeId
    WHERE w.EntityId = EntityId AND (PatternReworkId IS NULL OR PatternReworkId = '00000000-0000-0000-0000-000000000000' OR w.PatternReworkId = PatternReworkId) AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000' OR w.PatternId = PatternId) AND (DateFrom < '1900-01-02' OR w.ReworkDate >= DateFrom) AND (DateTo < '1900-01-02' OR w.ReworkDate < DATE_ADD(DateTo, INTERVAL 1 DAY)) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(w.PlantId, PlantId))
    ORDER BY w.ReworkDate DESC LIMIT vSkip, vSize;
END //

DROP PROCEDURE IF EXISTS GetTotalPatternReworkMasterDetail //
CREATE PROCEDURE GetTotalPatternReworkMasterDetail(IN PatternReworkId CHAR(36), IN PatternId CHAR(36), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT,
    IN PlantId VARCHAR(200))
BEGIN
    SELECT COUNT(*) FROM PatternRework w
    WHERE w.EntityId = EntityId AND (PatternReworkId IS NULL OR PatternReworkId = '00000000-0000-0000-0000-000000000000' OR w.PatternReworkId = PatternReworkId) AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000' OR w.PatternId = PatternId) AND (DateFrom < '1900-01-02' OR w.ReworkDate >= DateFrom) AND (DateTo < '1900-01-02' OR w.ReworkDate < DATE_ADD(DateTo, INTERVAL 1 DAY)) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(w.PlantId, PlantId));
END //

DROP PROCEDURE IF EXISTS GetCoreRecordByPatternId //
CREATE PROCEDURE GetCoreRecordByPatternId(IN PatternId CHAR(36))
BEGIN
    SELECT cb.PatternId AS CoreBoxId, cb.PatternCode AS CoreBoxCode FROM PatternMaster cb WHERE cb.ParentPatternId = PatternId AND cb.IsCoreBox = 1 ORDER BY cb.PatternCode;
END //

DROP PROCEDURE IF EXISTS GetPatternReworkTransactionData //
CREATE PROCEDURE GetPatternReworkTransactionData(IN PatternReworkId CHAR(36))
BEGIN
    SELECT d.DetailId, d.Activity, d.Remarks FROM PatternReworkDetail d WHERE d.PatternReworkId = PatternReworkId ORDER BY d.DetailId;
END //

DROP PROCEDURE IF EXISTS GetPatternReworkMasterDetailDownload //
CREATE PROCEDURE GetPatternReworkMasterDetailDownload(IN PatternReworkId CHAR(36), IN PatternId CHAR(36), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT,
    IN PlantId VARCHAR(200))
BEGIN
    SELECT w.ReworkNo, w.ReworkDate, pm.PatternCode, e.EmployeeName, w.Remarks
    FROM PatternRework w LEFT JOIN PatternMaster pm ON pm.PatternId = w.PatternId LEFT JOIN EmployeeMaster e ON e.EmployeeId = w.EmployeeId
    WHERE w.EntityId = EntityId AND (PatternReworkId IS NULL OR PatternReworkId = '00000000-0000-0000-0000-000000000000' OR w.PatternReworkId = PatternReworkId) AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000' OR w.PatternId = PatternId) AND (DateFrom < '1900-01-02' OR w.ReworkDate >= DateFrom) AND (DateTo < '1900-01-02' OR w.ReworkDate < DATE_ADD(DateTo, INTERVAL 1 DAY)) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(w.PlantId, PlantId))
    ORDER BY w.ReworkDate DESC;
END //

DROP PROCEDURE IF EXISTS GetPatternReworkReportDetail //
CREATE PROCEDURE GetPatternReworkReportDetail(IN PatternReworkId CHAR(36))
BEGIN
    SELECT w.PatternReworkId, w.ReworkNo, w.ReworkDate, pm.PatternCode, e.EmployeeName, w.Remarks
    FROM PatternRework w LEFT JOIN PatternMaster pm ON pm.PatternId = w.PatternId LEFT JOIN EmployeeMaster e ON e.EmployeeId = w.EmployeeId
    WHERE w.PatternReworkId = PatternReworkId;
    SELECT d.Activity, d.Remarks FROM PatternReworkDetail d WHERE d.PatternReworkId = PatternReworkId ORDER BY d.DetailId;
END //

DELIMITER ;
