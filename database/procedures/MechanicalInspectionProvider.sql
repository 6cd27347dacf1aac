-- The mechanical inspection register.
DELIMITER //

DROP PROCEDURE IF EXISTS MechanicalInspection_GetDataForRegister //
CREATE PROCEDURE MechanicalInspection_GetDataForRegister(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT,
    IN BatchId BIGINT, IN CastingId CHAR(36), IN HeatCode VARCHAR(100), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE v_Size INT DEFAULT IF(IFNULL(PageSize, 0) > 0, PageSize, 2147483647);
    DECLARE v_Offset INT DEFAULT IF(IFNULL(PageSize, 0) > 0 AND PageNumber > 1, (PageNumber - 1) * PageSize, 0);
    SELECT m.InspectionId, m.InspectionDate, m.BatchId, b.BatchNo, b.HeatNo, m.CastingId, cm.CastingName, m.HeatCode,
        m.TensileStrength, m.YieldStrength, m.Elongation, m.Hardness, m.Result
    FROM MechanicalInspection m JOIN ProductionBatch b ON b.BatchId = m.BatchId
    LEFT JOIN CastingMaster cm ON cm.CastingId = m.CastingId
    WHERE m.EntityId = EntityId
      AND (DateFrom < '1900-01-01' OR DATE(m.InspectionDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(m.InspectionDate) <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(m.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(BatchId, 0) = 0 OR m.BatchId = BatchId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR m.CastingId = CastingId)
      AND (IFNULL(HeatCode, '') = '' OR m.HeatCode = HeatCode)
    ORDER BY m.InspectionDate DESC, m.InspectionId DESC
    LIMIT v_Offset, v_Size;
END //

DROP PROCEDURE IF EXISTS MechanicalInspection_GetTotalRecords //
CREATE PROCEDURE MechanicalInspection_GetTotalRecords(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT,
    IN BatchId BIGINT, IN CastingId CHAR(36), IN HeatCode VARCHAR(100))
BEGIN
    SELECT COUNT(*) FROM MechanicalInspection m
    WHERE m.EntityId = EntityId
      AND (DateFrom < '1900-01-01' OR DATE(m.InspectionDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(m.InspectionDate) <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(m.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND (IFNULL(BatchId, 0) = 0 OR m.BatchId = BatchId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR m.CastingId = CastingId)
      AND (IFNULL(HeatCode, '') = '' OR m.HeatCode = HeatCode);
END //

-- The heats poured in the period.
DROP PROCEDURE IF EXISTS MechanicalInspection_GetHeatNo //
CREATE PROCEDURE MechanicalInspection_GetHeatNo(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT,
    IN BatchId BIGINT, IN CastingId CHAR(36), IN HeatCode VARCHAR(100))
BEGIN
    SELECT b.BatchId, b.BatchNo, b.HeatNo FROM ProductionBatch b
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0
      AND (DateFrom < '1900-01-01' OR DATE(b.ProductionDate) >= DATE(DateFrom))
      AND (DateTo < '1900-01-01' OR DATE(b.ProductionDate) <= DATE(DateTo))
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(b.PlantId, REPLACE(PlantIdString, ' ', '')) > 0)
      AND EXISTS (SELECT 1 FROM ProductionCasting c WHERE c.BatchId = b.BatchId)
    ORDER BY b.BatchId DESC;
END //

DROP PROCEDURE IF EXISTS MechanicalInspection_GetHeatCode //
CREATE PROCEDURE MechanicalInspection_GetHeatCode(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT,
    IN BatchId BIGINT, IN CastingId CHAR(36), IN HeatCode VARCHAR(100))
BEGIN
    SELECT DISTINCT c.HeatCode FROM ProductionCasting c JOIN ProductionBatch b ON b.BatchId = c.BatchId
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0 AND c.HeatCode IS NOT NULL AND (IFNULL(BatchId, 0) = 0 OR c.BatchId = BatchId)
    ORDER BY c.HeatCode;
END //

DROP PROCEDURE IF EXISTS MechanicalInspection_GetCastingDetail //
CREATE PROCEDURE MechanicalInspection_GetCastingDetail(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT,
    IN BatchId BIGINT, IN CastingId CHAR(36), IN HeatCode VARCHAR(100))
BEGIN
    SELECT c.CastingId, cm.CastingName, cm.CastingCode, SUM(c.ProdQnty) AS ProdQnty, c.HeatCode
    FROM ProductionCasting c LEFT JOIN CastingMaster cm ON cm.CastingId = c.CastingId
    WHERE c.BatchId = BatchId AND (IFNULL(HeatCode, '') = '' OR c.HeatCode = HeatCode)
    GROUP BY c.CastingId, cm.CastingName, cm.CastingCode, c.HeatCode ORDER BY cm.CastingName;
END //

-- How many castings were poured in the heat (0: nothing to inspect).
DROP PROCEDURE IF EXISTS MechanicalInspection_CheckPouringExists //
CREATE PROCEDURE MechanicalInspection_CheckPouringExists(IN DateFrom DATETIME, IN DateTo DATETIME, IN PlantIdString VARCHAR(1000), IN EntityId INT,
    IN BatchId BIGINT, IN CastingId CHAR(36), IN HeatCode VARCHAR(100))
BEGIN
    SELECT COUNT(*) FROM ProductionCasting c JOIN ProductionBatch b ON b.BatchId = c.BatchId
    WHERE c.BatchId = BatchId AND b.IsDeleted = 0
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId);
END //

DELIMITER ;
