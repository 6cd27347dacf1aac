DELIMITER //

DROP PROCEDURE IF EXISTS FetchAllMetal //
CREATE PROCEDURE FetchAllMetal(IN EntityId BIGINT,
    IN MetalId INT,
    IN PlantId INT,
    IN PlantIdString VARCHAR(200),
    IN MetalName VARCHAR(200),
    IN ViewBlock TINYINT(1))
BEGIN
    SELECT m.MetalId, m.MetalName, m.MetalType, m.IsDelete FROM MetalMaster m
    WHERE m.EntityId = EntityId
      AND (IFNULL(MetalId, 0) = 0 OR m.MetalId = MetalId)
      AND (IFNULL(MetalName, '') = '' OR m.MetalName LIKE CONCAT('%', MetalName, '%'))
      AND (IFNULL(ViewBlock, 0) = 1 OR m.IsDelete = 0)
    ORDER BY m.MetalName;
END //

DROP PROCEDURE IF EXISTS GetMetalWisePrevProcess //
CREATE PROCEDURE GetMetalWisePrevProcess(IN CastingId CHAR(36), IN MetalId BIGINT, IN UserId BIGINT, IN MenuId BIGINT, IN IsProcessTransferModule TINYINT(1),
    IN IsProcessInspection TINYINT(1), IN DisplayAllProcess TINYINT(1), IN LockRouteCardProcess TINYINT(1), IN OrderWisePouring TINYINT(1),
    IN ProcessId CHAR(36), IN PlantId SMALLINT, IN EntityId INT)
BEGIN
    DECLARE vSeq INT DEFAULT (SELECT r.Sequence FROM CastingRouteCard r WHERE r.CastingId = CastingId AND r.ProcessId = ProcessId);
    SELECT r.ProcessId AS ProcessID, p.ProcessName, r.Sequence AS ProcessSequence, r.Sequence,
        IF(r.Sequence < COALESCE(vSeq, 2147483647), 1, 0) AS PrevProcess, 1 AS IsEnabled
    FROM CastingRouteCard r JOIN ProcessMaster p ON p.ProcessId = r.ProcessId
    WHERE r.CastingId = CastingId AND (IsProcessInspection = 1 OR p.IsInspection = 0)
      AND (DisplayAllProcess = 1 OR vSeq IS NULL OR r.Sequence < vSeq)
    ORDER BY r.Sequence;
END //

DROP PROCEDURE IF EXISTS GetMetalWiseWeight //
CREATE PROCEDURE GetMetalWiseWeight(IN CastingId CHAR(36), IN MenuId BIGINT, IN MetalId BIGINT, IN ProcessId CHAR(36))
BEGIN
    SELECT c.CastingId, c.CastingName, c.CastingCode, CONCAT(c.CastingName, ' - ', c.CastingCode) AS castingNameCode, c.DrawingNo,
        c.NetWeight AS CastingNetWeight, c.GrossWeight, c.NetWeight AS Weight
    FROM CastingMaster c WHERE c.CastingId = CastingId AND (MetalId = 0 OR c.MetalId = MetalId);
END //

DROP PROCEDURE IF EXISTS GetMetalWiseCharge //
CREATE PROCEDURE GetMetalWiseCharge(IN MetalId BIGINT, IN EntityId INT, IN ShowDeleted INT)
BEGIN
    SELECT c.ChargeName, c.IsDefault FROM ChargeMaster c
    WHERE c.MetalId = MetalId AND c.EntityId = EntityId AND (ShowDeleted = 1 OR c.IsDeleted = 0) ORDER BY c.IsDefault DESC, c.ChargeName;
END //

DROP PROCEDURE IF EXISTS GetMetalWisePrevProcessOnly //
CREATE PROCEDURE GetMetalWisePrevProcessOnly(IN CastingId CHAR(36), IN MetalId BIGINT, IN MenuId BIGINT, IN ProcessId CHAR(36), IN PST INT)
BEGIN
    SELECT r.ProcessId AS ProcessID, p.ProcessName, r.Sequence AS ProcessSequence, r.Sequence
    FROM CastingRouteCard r JOIN ProcessMaster p ON p.ProcessId = r.ProcessId
    WHERE r.CastingId = CastingId
      AND r.Sequence < (SELECT cur.Sequence FROM CastingRouteCard cur WHERE cur.CastingId = CastingId AND cur.ProcessId = ProcessId)
    ORDER BY r.Sequence DESC LIMIT 1;
END //

DROP PROCEDURE IF EXISTS FetchProdPrevMainProcess //
CREATE PROCEDURE FetchProdPrevMainProcess(IN CastingId CHAR(36), IN MetalId BIGINT, IN MenuId BIGINT, IN ProcessId CHAR(36))
BEGIN
    SELECT r.ProcessId AS ProcessID, p.ProcessName, r.Sequence AS ProcessSequence, r.Sequence
    FROM CastingRouteCard r JOIN ProcessMaster p ON p.ProcessId = r.ProcessId
    WHERE r.CastingId = CastingId AND p.ParentProcessId IS NULL
      AND r.Sequence < (SELECT cur.Sequence FROM CastingRouteCard cur WHERE cur.CastingId = CastingId AND cur.ProcessId = ProcessId)
    ORDER BY r.Sequence DESC LIMIT 1;
END //

DROP PROCEDURE IF EXISTS GetMetalType //
CREATE PROCEDURE GetMetalType(IN EntityId INT, IN ShowDeleted INT)
BEGIN
    SELECT DISTINCT m.MetalType FROM MetalMaster m
    WHERE m.EntityId = EntityId AND (ShowDeleted = 1 OR m.IsDeleted = 0) AND m.MetalType IS NOT NULL AND m.MetalType <> '' ORDER BY m.MetalType;
END //

DROP PROCEDURE IF EXISTS GetMetalIDReport //
CREATE PROCEDURE GetMetalIDReport(IN BatchId INT)
BEGIN
    SELECT b.BatchId, b.BatchNo, b.HeatNo AS HeatCode, b.MetalId, m.MetalName, m.MetalType, b.ProductionDate
    FROM ProductionBatch b JOIN MetalMaster m ON m.MetalId = b.MetalId WHERE b.BatchId = BatchId;
END //

-- The metal lookup of the pouring entry (GetMetalWiseCharge comes with the metal masters).

DROP PROCEDURE IF EXISTS GetMetalGradeFromMetalId //
CREATE PROCEDURE GetMetalGradeFromMetalId(IN MetalId BIGINT, IN EntityId BIGINT)
BEGIN
    SELECT m.MetalId, m.MetalName FROM MetalMaster m WHERE m.MetalId = MetalId AND m.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS GetMetalName //
CREATE PROCEDURE GetMetalName(IN EntityId INT)
BEGIN
    SELECT m.MetalId, m.MetalName FROM MetalMaster m
    WHERE m.EntityId = EntityId AND m.IsDelete = 0 AND m.IsDeleted = 0
    ORDER BY m.MetalName;
END //

-- Reports, charts and dashboards

DROP PROCEDURE IF EXISTS GetMetalNameOfCasting //
CREATE PROCEDURE GetMetalNameOfCasting(IN `CastingId` CHAR(36),
    IN `MetalId` INT,
    IN `WithoutProductionGrade` TINYINT(1),
    IN `Block` INT)
BEGIN
    SELECT DISTINCT m.MetalId AS MetalID, m.MetalName FROM MetalMaster m LEFT JOIN CastingMaster cm ON cm.MetalId = m.MetalId
    WHERE m.IsDeleted = 0 AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cm.CastingId = CastingId) AND (IFNULL(MetalId, 0) = 0 OR m.MetalId = MetalId) AND (IFNULL(Block, 0) = 1 OR IFNULL(m.IsDelete, 0) = 0)
    ORDER BY m.MetalName;
END //

DROP PROCEDURE IF EXISTS GetMicroStructureElementDetails //
CREATE PROCEDURE GetMicroStructureElementDetails()
BEGIN
    SELECT e.ElementId AS MicrostructureMetalElementId, e.ElementName AS MSName, e.ElementName AS Name, '' AS Minimum, '' AS Maximum, '' AS Achieved FROM ElementMaster e WHERE e.ElementType = 'S' ORDER BY e.Seq;
END //

-- Metals of a casting

DROP PROCEDURE IF EXISTS GetMetalNameFromCastingName //
CREATE PROCEDURE GetMetalNameFromCastingName(IN CastingName VARCHAR(200))
BEGIN
    SELECT DISTINCT CAST(m.MetalId AS SIGNED) AS MetalId, m.MetalName FROM CastingMaster c
    JOIN MetalMaster m ON m.MetalId = c.MetalId OR m.MetalId IN (SELECT cm.MetalId FROM CastingMetalMapping cm WHERE cm.CastingId = c.CastingId)
    WHERE c.CastingName = CastingName ORDER BY m.MetalName;
END //

DROP PROCEDURE IF EXISTS FetchGradeDetails //
CREATE PROCEDURE FetchGradeDetails(IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN EntityId INT)
BEGIN
    SELECT DISTINCT CAST(m.MetalId AS SIGNED) AS MetalId, m.MetalName FROM CastingMaster c
    JOIN MetalMaster m ON m.MetalId = c.MetalId OR m.MetalId IN (SELECT cm.MetalId FROM CastingMetalMapping cm WHERE cm.CastingId = c.CastingId)
    WHERE c.EntityId = EntityId AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId) AND (IFNULL(CastingName, '') = '' OR c.CastingName = CastingName) ORDER BY m.MetalName;
END //

-- Production process: the metals that have been melted.

DROP PROCEDURE IF EXISTS FetchMetalNameFromProduction //
CREATE PROCEDURE FetchMetalNameFromProduction(IN EntityId INT)
BEGIN
    SELECT DISTINCT m.MetalId AS MetalID, m.MetalName
    FROM ProductionBatch b JOIN MetalMaster m ON m.MetalId = b.MetalId
    WHERE b.EntityId = EntityId AND b.IsDeleted = 0
    ORDER BY m.MetalName;
END //

DELIMITER ;
