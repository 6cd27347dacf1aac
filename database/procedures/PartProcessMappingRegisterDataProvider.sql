DELIMITER //

DROP PROCEDURE IF EXISTS GetCastingProcessMasterDetail //
CREATE PROCEDURE GetCastingProcessMasterDetail(IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN EntityId INT, IN PlantId VARCHAR(200),
    IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE vSize INT DEFAULT IF(PageSize > 0, PageSize, 2147483647);
    DECLARE vSkip INT DEFAULT IF(PageNumber > 1, (PageNumber - 1) * vSize, 0);
    SELECT c.CastingId, c.CastingCode, c.CastingName, COUNT(r.ProcessId) AS ProcessCount
    FROM CastingMaster c JOIN CastingRouteCard r ON r.CastingId = c.CastingId
    WHERE c.EntityId = EntityId AND (CastingId IS NULL OR CastingId = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId)
      AND (CastingName IS NULL OR CastingName = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(r.PlantId, PlantId))
    GROUP BY c.CastingId, c.CastingCode, c.CastingName ORDER BY c.CastingCode LIMIT vSkip, vSize;
END //

DROP PROCEDURE IF EXISTS GetTotalCastingProcessMappingRecords //
CREATE PROCEDURE GetTotalCastingProcessMappingRecords(IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT COUNT(DISTINCT c.CastingId) FROM CastingMaster c JOIN CastingRouteCard r ON r.CastingId = c.CastingId
    WHERE c.EntityId = EntityId AND (CastingId IS NULL OR CastingId = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId)
      AND (CastingName IS NULL OR CastingName = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(r.PlantId, PlantId));
END //

DROP PROCEDURE IF EXISTS GetCastingProcessTransactionDetail //
CREATE PROCEDURE GetCastingProcessTransactionDetail(IN CastingId CHAR(36))
BEGIN
    SELECT r.CastingId, r.ProcessId, p.ProcessName, r.Sequence FROM CastingRouteCard r JOIN ProcessMaster p ON p.ProcessId = r.ProcessId
    WHERE r.CastingId = CastingId ORDER BY r.Sequence;
END //

DROP PROCEDURE IF EXISTS GetCastingProcessDetailForDownload //
CREATE PROCEDURE GetCastingProcessDetailForDownload(IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT c.CastingCode, c.CastingName, p.ProcessName, r.Sequence
    FROM CastingMaster c JOIN CastingRouteCard r ON r.CastingId = c.CastingId JOIN ProcessMaster p ON p.ProcessId = r.ProcessId
    WHERE c.EntityId = EntityId AND (CastingId IS NULL OR CastingId = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId)
      AND (CastingName IS NULL OR CastingName = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(r.PlantId, PlantId))
    ORDER BY c.CastingCode, r.Sequence;
END //

DROP PROCEDURE IF EXISTS GetCastingNameAllDetailsByCode //
CREATE PROCEDURE GetCastingNameAllDetailsByCode(IN CastingCode VARCHAR(100), IN EntityId INT)
BEGIN
    SELECT c.CastingId, c.CastingCode, c.CastingName, c.MetalId, c.DrawingNo, c.GrossWeight, c.NetWeight FROM CastingMaster c
    WHERE c.EntityId = EntityId AND c.CastingCode = CastingCode;
END //

DROP PROCEDURE IF EXISTS GetCastingFromCastingMaster //
CREATE PROCEDURE GetCastingFromCastingMaster(IN EntityId INT)
BEGIN
    SELECT c.CastingId, c.CastingCode, c.CastingName FROM CastingMaster c WHERE c.EntityId = EntityId AND c.IsDeleted = 0 ORDER BY c.CastingName;
END //

DELIMITER ;
