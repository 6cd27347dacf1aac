-- The heat treatment register. Dates before 1900 (unset), an empty plant list and empty filters do not filter.
DELIMITER //

DROP PROCEDURE IF EXISTS HeatTreatment_GetDataForRegister //
CREATE PROCEDURE HeatTreatment_GetDataForRegister(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT,
    IN BatchId BIGINT, IN CycleNo VARCHAR(50), IN CycleType VARCHAR(100), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE v_Size INT DEFAULT IF(IFNULL(PageSize, 0) > 0, PageSize, 2147483647);
    DECLARE v_Offset INT DEFAULT IF(IFNULL(PageSize, 0) > 0 AND PageNumber > 1, (PageNumber - 1) * PageSize, 0);
    SELECT h.HeatTreatmentId, h.TreatmentDate, h.CycleNo, h.CycleType, h.FurnaceName, h.StartTime, h.EndTime, h.Temperature, h.Remarks,
        IFNULL((SELECT SUM(c.Qty) FROM HeatTreatmentCasting c WHERE c.HeatTreatmentId = h.HeatTreatmentId), 0) AS TotalQty
    FROM HeatTreatment h
    WHERE h.EntityId = EntityId AND h.IsDeleted = 0
      AND (DateFrom < '1900-01-01' OR DATE(h.TreatmentDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(h.TreatmentDate) <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(h.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(BatchId, 0) = 0 OR EXISTS (SELECT 1 FROM HeatTreatmentCasting c WHERE c.HeatTreatmentId = h.HeatTreatmentId AND c.BatchId = BatchId))
      AND (IFNULL(CycleNo, '') = '' OR h.CycleNo = CycleNo)
      AND (IFNULL(CycleType, '') = '' OR h.CycleType = CycleType)
    ORDER BY h.TreatmentDate DESC, h.HeatTreatmentId DESC
    LIMIT v_Offset, v_Size;
END //

DROP PROCEDURE IF EXISTS HeatTreatment_GetTotalRecords //
CREATE PROCEDURE HeatTreatment_GetTotalRecords(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT,
    IN BatchId BIGINT, IN CycleNo VARCHAR(50), IN CycleType VARCHAR(100))
BEGIN
    SELECT COUNT(*) FROM HeatTreatment h
    WHERE h.EntityId = EntityId AND h.IsDeleted = 0
      AND (DateFrom < '1900-01-01' OR DATE(h.TreatmentDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(h.TreatmentDate) <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(h.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(BatchId, 0) = 0 OR EXISTS (SELECT 1 FROM HeatTreatmentCasting c WHERE c.HeatTreatmentId = h.HeatTreatmentId AND c.BatchId = BatchId))
      AND (IFNULL(CycleNo, '') = '' OR h.CycleNo = CycleNo)
      AND (IFNULL(CycleType, '') = '' OR h.CycleType = CycleType);
END //

DROP PROCEDURE IF EXISTS HeatTreatment_GetCycleType //
CREATE PROCEDURE HeatTreatment_GetCycleType(IN EntityId INT)
BEGIN
    SELECT DISTINCT h.CycleType FROM HeatTreatment h WHERE h.EntityId = EntityId AND h.IsDeleted = 0 AND IFNULL(h.CycleType, '') <> '' ORDER BY h.CycleType;
END //

DROP PROCEDURE IF EXISTS HeatTreatment_GetCycleNo //
CREATE PROCEDURE HeatTreatment_GetCycleNo()
BEGIN
    SELECT DISTINCT h.CycleNo FROM HeatTreatment h WHERE h.IsDeleted = 0 AND IFNULL(h.CycleNo, '') <> '' ORDER BY h.CycleNo;
END //

DROP PROCEDURE IF EXISTS HeatTreatment_GetCastingHTDetail //
CREATE PROCEDURE HeatTreatment_GetCastingHTDetail(IN HeatTreatmentId BIGINT, IN EntityId INT)
BEGIN
    SELECT c.HeatTreatmentCastingId, c.BatchId, b.BatchNo, b.HeatNo, c.CastingId, cm.CastingName, cm.CastingCode, c.Qty
    FROM HeatTreatmentCasting c LEFT JOIN ProductionBatch b ON b.BatchId = c.BatchId
    LEFT JOIN CastingMaster cm ON cm.CastingId = c.CastingId
    WHERE c.HeatTreatmentId = HeatTreatmentId ORDER BY c.HeatTreatmentCastingId;
END //

-- The treatment (Tables[0]) and its castings (Tables[1]).
DROP PROCEDURE IF EXISTS HeatTreatment_GetLogSheet //
CREATE PROCEDURE HeatTreatment_GetLogSheet(IN HeatTreatmentId BIGINT, IN EntityId INT)
BEGIN
    SELECT h.HeatTreatmentId, h.TreatmentDate, h.CycleNo, h.CycleType, h.FurnaceName, h.StartTime, h.EndTime,
        TIMESTAMPDIFF(MINUTE, h.StartTime, h.EndTime) AS DurationMinutes, h.Temperature, h.Remarks
    FROM HeatTreatment h WHERE h.HeatTreatmentId = HeatTreatmentId;
    SELECT c.BatchId, b.HeatNo, c.CastingId, cm.CastingName, c.Qty
    FROM HeatTreatmentCasting c LEFT JOIN ProductionBatch b ON b.BatchId = c.BatchId
    LEFT JOIN CastingMaster cm ON cm.CastingId = c.CastingId
    WHERE c.HeatTreatmentId = HeatTreatmentId ORDER BY c.HeatTreatmentCastingId;
END //

DROP PROCEDURE IF EXISTS HeatTreatment_GetTimeDetails //
CREATE PROCEDURE HeatTreatment_GetTimeDetails(IN HeatTreatmentId BIGINT, IN EntityId INT)
BEGIN
    SELECT h.HeatTreatmentId, h.StartTime, h.EndTime, TIMESTAMPDIFF(MINUTE, h.StartTime, h.EndTime) AS DurationMinutes
    FROM HeatTreatment h WHERE h.HeatTreatmentId = HeatTreatmentId;
END //

-- Changes to the treatment: its creation and last change.
DROP PROCEDURE IF EXISTS HeatTreatment_GetEditLog //
CREATE PROCEDURE HeatTreatment_GetEditLog(IN HeatTreatmentId BIGINT, IN EntityId INT)
BEGIN
    SELECT h.HeatTreatmentId, 'Insert' AS Action, h.CreatedOn AS EditedOn FROM HeatTreatment h WHERE h.HeatTreatmentId = HeatTreatmentId
    UNION ALL
    SELECT h.HeatTreatmentId, IF(h.IsDeleted = 1, 'Delete', 'Update'), h.ModifiedOn FROM HeatTreatment h WHERE h.HeatTreatmentId = HeatTreatmentId AND h.ModifiedOn IS NOT NULL;
END //

DROP PROCEDURE IF EXISTS HeatTreatment_GetDataForDownload //
CREATE PROCEDURE HeatTreatment_GetDataForDownload(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT,
    IN BatchId BIGINT, IN CycleNo VARCHAR(50), IN CycleType VARCHAR(100))
BEGIN
    SELECT h.TreatmentDate, h.CycleNo, h.CycleType, h.FurnaceName, h.StartTime, h.EndTime, h.Temperature, b.HeatNo, cm.CastingName, c.Qty
    FROM HeatTreatment h JOIN HeatTreatmentCasting c ON c.HeatTreatmentId = h.HeatTreatmentId
    LEFT JOIN ProductionBatch b ON b.BatchId = c.BatchId
    LEFT JOIN CastingMaster cm ON cm.CastingId = c.CastingId
    WHERE h.EntityId = EntityId AND h.IsDeleted = 0
      AND (DateFrom < '1900-01-01' OR DATE(h.TreatmentDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(h.TreatmentDate) <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(h.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(BatchId, 0) = 0 OR c.BatchId = BatchId)
      AND (IFNULL(CycleNo, '') = '' OR h.CycleNo = CycleNo)
      AND (IFNULL(CycleType, '') = '' OR h.CycleType = CycleType)
    ORDER BY h.TreatmentDate, h.HeatTreatmentId, c.HeatTreatmentCastingId;
END //

DELIMITER ;
