DELIMITER //

DROP PROCEDURE IF EXISTS GetInspectionSeq //
CREATE PROCEDURE GetInspectionSeq()
BEGIN
    SELECT p.ProcessId, p.ProcessName, p.Sequence FROM ProcessMaster p WHERE p.IsInspection = 1 AND p.IsDeleted = 0 ORDER BY p.Sequence;
END //

DROP PROCEDURE IF EXISTS CheckInspProcessIsUsed //
CREATE PROCEDURE CheckInspProcessIsUsed(IN ProcessId CHAR(36))
BEGIN
    SELECT COUNT(*) FROM ProductionProcessMapping m WHERE m.ProcessId = ProcessId;
END //

DROP PROCEDURE IF EXISTS CheckProcessIsInspection //
CREATE PROCEDURE CheckProcessIsInspection(IN ProcessId CHAR(36))
BEGIN
    SELECT p.ProcessId, p.ProcessName, p.IsInspection, p.Sequence FROM ProcessMaster p WHERE p.ProcessId = ProcessId AND p.IsInspection = 1;
END //

-- How many blocked processes hold the same sequence number as the one given.
DROP PROCEDURE IF EXISTS CheckSeqAlreadyExistSameAsBlockProcess //
CREATE PROCEDURE CheckSeqAlreadyExistSameAsBlockProcess(IN ProcessId CHAR(36), IN SequenceNo INT)
BEGIN
    SELECT COUNT(*) FROM ProcessMaster p WHERE p.Sequence = SequenceNo AND p.IsDeleted = 1 AND p.ProcessId <> ProcessId;
END //

-- Machine tools consumed per machine and casting between the dates.
DROP PROCEDURE IF EXISTS MachiningConsumableReport //
CREATE PROCEDURE MachiningConsumableReport(IN MachineId CHAR(36), IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN FromDate DATETIME,
    IN ToDate DATETIME, IN PlantIdString VARCHAR(500), IN EntityId INT)
BEGIN
    SELECT e.EquipmentName AS Machine, c.CastingCode, c.CastingName, i.ItemCode, i.ItemName, SUM(t.Qty) AS Qty
    FROM MachineToolConsumption t
    LEFT JOIN Equipment e ON e.EquipmentId = t.MachineId
    LEFT JOIN CastingMaster c ON c.CastingId = t.CastingId
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemId = t.PurchaseItemId
    WHERE t.EntityId = EntityId AND t.ConsumptionDate >= DATE(FromDate) AND t.ConsumptionDate <= DATE(ToDate)
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(t.PlantId, PlantIdString))
      AND (IFNULL(MachineId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR t.MachineId = MachineId)
      AND (IFNULL(CastingId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR t.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
    GROUP BY e.EquipmentName, c.CastingCode, c.CastingName, i.ItemCode, i.ItemName
    ORDER BY e.EquipmentName, c.CastingName, i.ItemName;
END //

-- Target against machined quantity per casting and process; ProcessId empty takes every process.
DROP PROCEDURE IF EXISTS ProductionTargetVSActual //
CREATE PROCEDURE ProductionTargetVSActual(IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN FromDate DATETIME, IN ToDate DATETIME,
    IN PlantIdString VARCHAR(500), IN EntityId INT, IN ProcessId CHAR(36))
BEGIN
    SELECT c.CastingCode, c.CastingName, pr.ProcessName, SUM(x.TargetQty) AS TargetQty, SUM(x.ActualQty) AS ActualQty,
        SUM(x.ActualQty) - SUM(x.TargetQty) AS Difference
    FROM (
        SELECT t.CastingId, t.ProcessId, t.TargetQty, 0 AS ActualQty FROM ProductionTarget t
        WHERE t.EntityId = EntityId AND t.TargetDate >= DATE(FromDate) AND t.TargetDate <= DATE(ToDate)
          AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(t.PlantId, PlantIdString))
        UNION ALL
        SELECT ms.CastingId, ms.ProcessId, 0, ms.ProcessQty FROM MachineShopEntry ms
        WHERE ms.EntityId = EntityId AND ms.EntryDate >= DATE(FromDate) AND ms.EntryDate <= DATE(ToDate)
          AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(ms.PlantId, PlantIdString))
    ) x
    LEFT JOIN CastingMaster c ON c.CastingId = x.CastingId
    LEFT JOIN ProcessMaster pr ON pr.ProcessId = x.ProcessId
    WHERE (IFNULL(CastingId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR x.CastingId = CastingId)
      AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(ProcessId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR x.ProcessId = ProcessId)
    GROUP BY c.CastingCode, c.CastingName, pr.ProcessName
    ORDER BY c.CastingName, pr.ProcessName;
END //

DROP PROCEDURE IF EXISTS MachiningTargetVSActual //
CREATE PROCEDURE MachiningTargetVSActual(IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN FromDate DATETIME, IN ToDate DATETIME,
    IN PlantIdString VARCHAR(500), IN EntityId INT)
BEGIN
    CALL ProductionTargetVSActual(CastingId, CastingName, FromDate, ToDate, PlantIdString, EntityId, NULL);
END //

DROP PROCEDURE IF EXISTS CheckInspectionProcessIsInseq //
CREATE PROCEDURE CheckInspectionProcessIsInseq(IN RouteCardDetails TEXT)
BEGIN
    DECLARE i INT DEFAULT 1;
    DECLARE n INT DEFAULT ExtractValue(RouteCardDetails, 'count(/rows/row)');
    DECLARE vFirstProduction INT DEFAULT NULL;
    DECLARE vFirstInspection INT DEFAULT NULL;
    DECLARE vSeq INT;
    DECLARE vInspection TINYINT(1);
    WHILE i <= n DO
        SET vSeq = ExtractValue(RouteCardDetails, CONCAT('/rows/row[', i, ']/Sequence'));
        SELECT p.IsInspection INTO vInspection FROM ProcessMaster p
        WHERE p.ProcessId = ExtractValue(RouteCardDetails, CONCAT('/rows/row[', i, ']/ProcessId'));
        IF vInspection = 1 THEN
            SET vFirstInspection = LEAST(COALESCE(vFirstInspection, vSeq), vSeq);
        ELSE
            SET vFirstProduction = LEAST(COALESCE(vFirstProduction, vSeq), vSeq);
        END IF;
        SET vInspection = 0;
        SET i = i + 1;
    END WHILE;
    SELECT IF(vFirstInspection IS NULL OR (vFirstProduction IS NOT NULL AND vFirstProduction < vFirstInspection), 1, 0);
END //

-- M9: processes of the process-perform screen

DROP PROCEDURE IF EXISTS GetPrevProcessProcessPerform //
CREATE PROCEDURE GetPrevProcessProcessPerform(IN FetchAll INT, IN AutoProcess TINYINT(1), IN CycleId INT)
BEGIN
    SELECT pm.ProcessId, pm.ProcessName, pm.Sequence FROM ProcessMaster pm
    WHERE pm.IsDeleted = 0 AND (IFNULL(FetchAll, 0) = 1 OR pm.IsDefault = IFNULL(AutoProcess, 0)) ORDER BY pm.Sequence, pm.ProcessName;
END //

DROP PROCEDURE IF EXISTS GetFromProcessNameOfAllFlag //
CREATE PROCEDURE GetFromProcessNameOfAllFlag(IN CastingId CHAR(36), IN MetalId INT, IN CycleId INT)
BEGIN
    SELECT rc.ProcessId, pm.ProcessName, rc.Sequence, IFNULL((SELECT SUM(s.Qty) FROM CastingStock s WHERE s.CastingId = rc.CastingId AND s.ProcessId = rc.ProcessId), 0) AS Stock
    FROM CastingRouteCard rc JOIN ProcessMaster pm ON pm.ProcessId = rc.ProcessId
    WHERE rc.CastingId = CastingId AND EXISTS (SELECT 1 FROM CastingStock s WHERE s.CastingId = rc.CastingId AND s.ProcessId = rc.ProcessId AND s.Qty > 0)
    ORDER BY rc.Sequence;
END //

-- M9: sub-processes

DROP PROCEDURE IF EXISTS GetSubProcessOfProcess //
CREATE PROCEDURE GetSubProcessOfProcess(IN CastingId CHAR(36), IN MetalId INT, IN ProcessId CHAR(36))
BEGIN
    SELECT s.ProcessId AS SubProcessId, s.ProcessName AS SubProcessName, s.ParentProcessId AS ProcessId FROM ProcessMaster s
    WHERE s.ParentProcessId = ProcessId AND s.IsDeleted = 0 ORDER BY s.Sequence, s.ProcessName;
END //

DELIMITER ;
