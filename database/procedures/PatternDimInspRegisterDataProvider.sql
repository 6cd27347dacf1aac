DELIMITER //

DROP PROCEDURE IF EXISTS PatternDimInsp_GetALLPatternCode //
CREATE PROCEDURE PatternDimInsp_GetALLPatternCode(IN EntityId INT)
BEGIN
    SELECT DISTINCT pm.PatternId, pm.PatternCode FROM PatternDimInspection d JOIN PatternMaster pm ON pm.PatternId = d.PatternId
    WHERE d.EntityId = EntityId ORDER BY pm.PatternCode;
END //

DROP PROCEDURE IF EXISTS GetGRNNoForPatternInspection //
CREATE PROCEDURE GetGRNNoForPatternInspection(IN PatternId CHAR(36), IN EntityId INT)
BEGIN
    SELECT i.InwardId, i.InwardNo FROM PatternInward i WHERE i.EntityId = EntityId AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000' OR i.PatternId = PatternId) ORDER BY i.InwardDate DESC;
END //

DROP PROCEDURE IF EXISTS GetPatternodeFromGRN //
CREATE PROCEDURE GetPatternodeFromGRN(IN InwardId CHAR(36))
BEGIN
    SELECT pm.PatternId, pm.PatternCode FROM PatternInward i JOIN PatternMaster pm ON pm.PatternId = i.PatternId WHERE i.InwardId = InwardId;
END //

DROP PROCEDURE IF EXISTS GetPatternDimnInspMasterDetail //
CREATE PROCEDURE GetPatternDimnInspMasterDetail(IN PatternId CHAR(36), IN InwardId CHAR(36), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT,
    IN PlantId VARCHAR(200), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE vSize INT DEFAULT IF(PageSize > 0, PageSize, 2147483647);
    DECLARE vSkip INT DEFAULT IF(PageNumber > 1, (PageNumber - 1) * vSize, 0);
    SELECT d.DimInspId, d.DimInspNo, d.InspectionDate, i.InwardNo, pm.PatternCode, d.Result
    FROM PatternDimInspection d LEFT JOIN PatternInward i ON i.InwardId = d.InwardId LEFT JOIN PatternMaster pm ON pm.PatternId = d.PatternId
    WHERE d.EntityId = EntityId AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000' OR d.PatternId = PatternId) AND (InwardId IS NULL OR InwardId = '00000000-0000-0000-0000-000000000000' OR d.InwardId = InwardId) AND (DateFrom < '1900-01-02' OR d.InspectionDate >= DateFrom) AND (DateTo < '1900-01-02' OR d.InspectionDate < DATE_ADD(DateTo, INTERVAL 1 DAY)) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(d.PlantId, PlantId))
    ORDER BY d.InspectionDate DESC LIMIT vSkip, vSize;
END //

DROP PROCEDURE IF EXISTS GetTotalPatternDimnInspMasterDetail //
CREATE PROCEDURE GetTotalPatternDimnInspMasterDetail(IN PatternId CHAR(36), IN InwardId CHAR(36), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT,
    IN PlantId VARCHAR(200))
BEGIN
    SELECT COUNT(*) FROM PatternDimInspection d
    WHERE d.EntityId = EntityId AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000' OR d.PatternId = PatternId) AND (InwardId IS NULL OR InwardId = '00000000-0000-0000-0000-000000000000' OR d.InwardId = InwardId) AND (DateFrom < '1900-01-02' OR d.InspectionDate >= DateFrom) AND (DateTo < '1900-01-02' OR d.InspectionDate < DATE_ADD(DateTo, INTERVAL 1 DAY)) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(d.PlantId, PlantId));
END //

DROP PROCEDURE IF EXISTS GetPatternDimnInspMasterDetailDownload //
CREATE PROCEDURE GetPatternDimnInspMasterDetailDownload(IN PatternId CHAR(36), IN InwardId CHAR(36), IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT,
    IN PlantId VARCHAR(200))
BEGIN
    SELECT d.DimInspId, d.DimInspNo, d.InspectionDate, i.InwardNo, pm.PatternCode, d.Result
    FROM PatternDimInspection d LEFT JOIN PatternInward i ON i.InwardId = d.InwardId LEFT JOIN PatternMaster pm ON pm.PatternId = d.PatternId
    WHERE d.EntityId = EntityId AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000' OR d.PatternId = PatternId) AND (InwardId IS NULL OR InwardId = '00000000-0000-0000-0000-000000000000' OR d.InwardId = InwardId) AND (DateFrom < '1900-01-02' OR d.InspectionDate >= DateFrom) AND (DateTo < '1900-01-02' OR d.InspectionDate < DATE_ADD(DateTo, INTERVAL 1 DAY)) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(d.PlantId, PlantId))
    ORDER BY d.InspectionDate DESC;
    SELECT dd.DimInspId, d.DimInspNo, dd.Dimension, dd.Specified, dd.Observed
    FROM PatternDimInspectionDetail dd JOIN PatternDimInspection d ON d.DimInspId = dd.DimInspId
    WHERE d.EntityId = EntityId AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000' OR d.PatternId = PatternId) AND (InwardId IS NULL OR InwardId = '00000000-0000-0000-0000-000000000000' OR d.InwardId = InwardId) AND (DateFrom < '1900-01-02' OR d.InspectionDate >= DateFrom) AND (DateTo < '1900-01-02' OR d.InspectionDate < DATE_ADD(DateTo, INTERVAL 1 DAY)) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(d.PlantId, PlantId))
    ORDER BY d.DimInspNo, dd.DetailId;
END //

DELIMITER ;
