DELIMITER //

DROP PROCEDURE IF EXISTS PatternInspection_GetInwadNo //
CREATE PROCEDURE PatternInspection_GetInwadNo(IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT DISTINCT i.InwardId, i.InwardNo FROM PatternInspection pi JOIN PatternInward i ON i.InwardId = pi.InwardId
    WHERE pi.EntityId = EntityId AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(pi.PlantId, PlantId)) ORDER BY i.InwardNo;
END //

DROP PROCEDURE IF EXISTS GetPatternInspectionMasterDetail //
CREATE PROCEDURE GetPatternInspectionMasterDetail(IN InwardId CHAR(36), IN PatternId CHAR(36), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT,
    IN PlantId VARCHAR(200), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE vSize INT DEFAULT IF(PageSize > 0, PageSize, 2147483647);
    DECLARE vSkip INT DEFAULT IF(PageNumber > 1, (PageNumber - 1) * vSize, 0);
    SELECT pi.InspectionId, pi.InspectionNo, pi.InspectionDate, i.InwardNo, pm.PatternCode, pi.Result, pi.Remarks
    FROM PatternInspection pi LEFT JOIN PatternInward i ON i.InwardId = pi.InwardId LEFT JOIN PatternMaster pm ON pm.PatternId = pi.PatternId
    WHERE pi.EntityId = EntityId AND (InwardId IS NULL OR InwardId = '00000000-0000-0000-0000-000000000000' OR pi.InwardId = InwardId) AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000' OR pi.PatternId = PatternId) AND (DateFrom < '1900-01-02' OR pi.InspectionDate >= DateFrom) AND (DateTo < '1900-01-02' OR pi.InspectionDate < DATE_ADD(DateTo, INTERVAL 1 DAY)) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(pi.PlantId, PlantId))
    ORDER BY pi.InspectionDate DESC LIMIT vSkip, vSize;
END //

DROP PROCEDURE IF EXISTS GetTotalPatternInspection //
CREATE PROCEDURE GetTotalPatternInspection(IN InwardId CHAR(36), IN PatternId CHAR(36), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT COUNT(*) FROM PatternInspection pi
    WHERE pi.EntityId = EntityId AND (InwardId IS NULL OR InwardId = '00000000-0000-0000-0000-000000000000' OR pi.InwardId = InwardId) AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000' OR pi.PatternId = PatternId) AND (DateFrom < '1900-01-02' OR pi.InspectionDate >= DateFrom) AND (DateTo < '1900-01-02' OR pi.InspectionDate < DATE_ADD(DateTo, INTERVAL 1 DAY)) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(pi.PlantId, PlantId));
END //

DROP PROCEDURE IF EXISTS GetPatternInspectionTransactionData //
CREATE PROCEDURE GetPatternInspectionTransactionData(IN InspectionId CHAR(36))
BEGIN
    SELECT d.DetailId, d.Parameter, d.Specified, d.Observed, d.Result FROM PatternInspectionDetail d WHERE d.InspectionId = InspectionId ORDER BY d.DetailId;
END //

DROP PROCEDURE IF EXISTS GetPatternInspectionMasterDetailDownload //
CREATE PROCEDURE GetPatternInspectionMasterDetailDownload(IN InwardId CHAR(36), IN PatternId CHAR(36), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT,
    IN PlantId VARCHAR(200))
BEGIN
    SELECT pi.InspectionNo, pi.InspectionDate, i.InwardNo, pm.PatternCode, pi.Result, pi.Remarks
    FROM PatternInspection pi LEFT JOIN PatternInward i ON i.InwardId = pi.InwardId LEFT JOIN PatternMaster pm ON pm.PatternId = pi.PatternId
    WHERE pi.EntityId = EntityId AND (InwardId IS NULL OR InwardId = '00000000-0000-0000-0000-000000000000' OR pi.InwardId = InwardId) AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000' OR pi.PatternId = PatternId) AND (DateFrom < '1900-01-02' OR pi.InspectionDate >= DateFrom) AND (DateTo < '1900-01-02' OR pi.InspectionDate < DATE_ADD(DateTo, INTERVAL 1 DAY)) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(pi.PlantId, PlantId))
    ORDER BY pi.InspectionDate DESC;
END //

DROP PROCEDURE IF EXISTS GetPatternInspectionReportDetail //
CREATE PROCEDURE GetPatternInspectionReportDetail(IN InspectionId CHAR(36))
BEGIN
    SELECT pi.InspectionId, pi.InspectionNo, pi.InspectionDate, i.InwardNo, pm.PatternCode, pi.Result, pi.Remarks
    FROM PatternInspection pi LEFT JOIN PatternInward i ON i.InwardId = pi.InwardId LEFT JOIN PatternMaster pm ON pm.PatternId = pi.PatternId
    WHERE pi.InspectionId = InspectionId;
    SELECT d.Parameter, d.Specified, d.Observed, d.Result FROM PatternInspectionDetail d WHERE d.InspectionId = InspectionId ORDER BY d.DetailId;
END //

DELIMITER ;
