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

-- Processes of the process-perform screen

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

-- Sub-processes

DROP PROCEDURE IF EXISTS GetSubProcessOfProcess //
CREATE PROCEDURE GetSubProcessOfProcess(IN CastingId CHAR(36), IN MetalId INT, IN ProcessId CHAR(36))
BEGIN
    SELECT s.ProcessId AS SubProcessId, s.ProcessName AS SubProcessName, s.ParentProcessId AS ProcessId FROM ProcessMaster s
    WHERE s.ParentProcessId = ProcessId AND s.IsDeleted = 0 ORDER BY s.Sequence, s.ProcessName;
END //

-- Production process: process lists and stock transfers between processes.

-- Machine-shop processes (or in-house ones), of the cycle's heat-treatment route when a cycle is given.
DROP PROCEDURE IF EXISTS FetchPocessNameInhouseOrMachineShop //
CREATE PROCEDURE FetchPocessNameInhouseOrMachineShop(IN IsMachineShop TINYINT(1), IN CycleId INT, IN MachineShopType INT)
BEGIN
    SELECT pm.ProcessId AS ProcessID, pm.ProcessName, pm.ProcessCode AS ShortCode, pm.Sequence
    FROM ProcessMaster pm
    WHERE pm.IsDeleted = 0 AND pm.IsMachineShop = IFNULL(IsMachineShop, 0)
      AND (IFNULL(MachineShopType, 0) = 0 OR pm.IsInspection = IF(MachineShopType = 2, 1, 0))
    ORDER BY pm.Sequence, pm.ProcessName;
END //

-- Moves castings from one process to another, stock row by stock row (the batch rows name the rows and quantities);
-- the dates come as the screen sends them (dd-MM-yyyy).
DROP PROCEDURE IF EXISTS ProcessStockTransfer //
CREATE PROCEDURE ProcessStockTransfer(IN CastingID CHAR(36), IN PartId CHAR(36), IN MetalID BIGINT, IN TransferFromProcessID CHAR(36), IN TransferToProcessID CHAR(36),
    IN TransferQty INT, IN ProcessTransferDate VARCHAR(30), IN TransferStartTime VARCHAR(30), IN TransferEndTime VARCHAR(30), IN UserId BIGINT, IN EntityID BIGINT,
    IN ContractorID BIGINT, IN LstBatchDetails LONGTEXT)
BEGIN
    DECLARE done INT DEFAULT 0;
    DECLARE vStock BIGINT;
    DECLARE vQty DECIMAL(18,3);
    DECLARE cur CURSOR FOR
        SELECT j.stockbatchid, j.TransferQty FROM JSON_TABLE(IFNULL(LstBatchDetails, '[]'), '$[*]' COLUMNS (stockbatchid BIGINT PATH '$.stockbatchid', TransferQty DECIMAL(18,3) PATH '$.TransferQty')) j
        JOIN CastingStock s ON s.CastingStockId = j.stockbatchid AND s.ProcessId = TransferFromProcessID
        WHERE j.TransferQty > 0;
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = 1;
    OPEN cur;
    moves: LOOP
        FETCH cur INTO vStock, vQty;
        IF done THEN LEAVE moves; END IF;
        INSERT INTO MSProcessPerform (MSProcessPerformID, ProcessDate, StartTime, EndTime, CastingId, ProcessId, FromProcessId, MetalId, BatchId, HeatCode, Qty, ContractorId,
            PageName, EntityId, PlantId, CreatedBy)
        SELECT UUID(), COALESCE(STR_TO_DATE(ProcessTransferDate, '%d-%m-%Y %H:%i:%s'), STR_TO_DATE(ProcessTransferDate, '%Y-%m-%d %H:%i:%s'), NOW()),
               COALESCE(STR_TO_DATE(TransferStartTime, '%d-%m-%Y %H:%i:%s'), STR_TO_DATE(TransferStartTime, '%Y-%m-%d %H:%i:%s')),
               COALESCE(STR_TO_DATE(TransferEndTime, '%d-%m-%Y %H:%i:%s'), STR_TO_DATE(TransferEndTime, '%Y-%m-%d %H:%i:%s')), IFNULL(NULLIF(PartId, '00000000-0000-0000-0000-000000000000'), s.CastingId), TransferToProcessID, TransferFromProcessID,
               MetalID, IFNULL((SELECT b.BatchId FROM ProductionBatch b WHERE b.HeatNo = s.HeatNo AND b.EntityId = s.EntityId LIMIT 1), 0), s.HeatCode, vQty, NULLIF(ContractorID, 0),
               'ProcessStockTransfer', EntityID, s.PlantId, UserId
        FROM CastingStock s WHERE s.CastingStockId = vStock;
        CALL MoveCastingStockToProcess(vStock, TransferToProcessID, PartId, vQty);
    END LOOP;
    CLOSE cur;
END //

-- Heat-wise in-house process entry: each grid row moves its castings from its process into ProcessID.
DROP PROCEDURE IF EXISTS InsertInhouseProcessPerformHeatWise //
CREATE PROCEDURE InsertInhouseProcessPerformHeatWise(IN ProcessID CHAR(36), IN ContractorID BIGINT, IN ProcessTransferDate VARCHAR(30), IN ProcessTransferEndDate VARCHAR(30),
    IN StartTime VARCHAR(30), IN EndTime VARCHAR(30), IN UserID BIGINT, IN EntityID BIGINT, IN IsCastCodeEnable TINYINT(1), IN MachineId CHAR(36), IN DgvlstBatchDetails LONGTEXT,
    IN PlantId INT, IN ProcessRemarks VARCHAR(500), IN ShiftId BIGINT, IN InspAgainstFinalRej TINYINT(1))
BEGIN
    DECLARE done INT DEFAULT 0;
    DECLARE vStock BIGINT;
    DECLARE vQty DECIMAL(18,3);
    DECLARE vPart CHAR(36);
    DECLARE cur CURSOR FOR SELECT r.StockId, r.Qty, r.ConvertPartId FROM m9b_heatwise r;
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = 1;
    DROP TEMPORARY TABLE IF EXISTS m9b_heatwise;
    CREATE TEMPORARY TABLE m9b_heatwise AS
    SELECT j.dgvStockBatchId AS StockId, j.dgvTransferQty AS Qty, NULLIF(j.dgvConvertPartId, '00000000-0000-0000-0000-000000000000') AS ConvertPartId,
           j.dgvFromProcessId AS FromProcessId, j.dgvbatchID AS BatchId, j.dgvMetalID AS MetalId, j.dgvCastingWeight AS Weight
    FROM JSON_TABLE(IFNULL(DgvlstBatchDetails, '[]'), '$[*]' COLUMNS (dgvStockBatchId BIGINT PATH '$.dgvStockBatchId', dgvTransferQty DECIMAL(18,3) PATH '$.dgvTransferQty',
        dgvConvertPartId VARCHAR(36) PATH '$.dgvConvertPartId', dgvFromProcessId VARCHAR(36) PATH '$.dgvFromProcessId', dgvbatchID BIGINT PATH '$.dgvbatchID',
        dgvMetalID BIGINT PATH '$.dgvMetalID', dgvCastingWeight DOUBLE PATH '$.dgvCastingWeight')) j
    WHERE j.dgvTransferQty > 0;
    INSERT INTO MSProcessPerform (MSProcessPerformID, ProcessDate, ProcessEndDate, StartTime, EndTime, CastingId, ProcessId, FromProcessId, MetalId, Weight, BatchId, HeatCode, Qty,
        MachineId, ContractorId, ShiftId, Remarks, PageName, EntityId, PlantId, CreatedBy)
    SELECT UUID(), IFNULL(STR_TO_DATE(ProcessTransferDate, '%m-%d-%Y %H:%i:%s'), NOW()), STR_TO_DATE(ProcessTransferEndDate, '%m-%d-%Y %H:%i:%s'),
           STR_TO_DATE(StartTime, '%m-%d-%Y %H:%i:%s'), STR_TO_DATE(EndTime, '%m-%d-%Y %H:%i:%s'), IFNULL(r.ConvertPartId, s.CastingId), ProcessID, IFNULL(r.FromProcessId, s.ProcessId),
           r.MetalId, IFNULL(r.Weight, 0) * r.Qty, IFNULL(r.BatchId, 0), IF(IsCastCodeEnable, s.HeatCode, NULL), r.Qty, NULLIF(MachineId, '00000000-0000-0000-0000-000000000000'),
           NULLIF(ContractorID, 0), NULLIF(ShiftId, 0), ProcessRemarks, 'HeatWise', EntityID, NULLIF(PlantId, 0), UserID
    FROM m9b_heatwise r JOIN CastingStock s ON s.CastingStockId = r.StockId;
    OPEN cur;
    moves: LOOP
        FETCH cur INTO vStock, vQty, vPart;
        IF done THEN LEAVE moves; END IF;
        CALL MoveCastingStockToProcess(vStock, ProcessID, vPart, vQty);
    END LOOP;
    CLOSE cur;
    DROP TEMPORARY TABLE IF EXISTS m9b_heatwise;
END //

-- Processes for the job-out screens: the automatic (default) ones or the others.
DROP PROCEDURE IF EXISTS GetProcessList //
CREATE PROCEDURE GetProcessList(IN IsAutoProcess TINYINT(1), IN IsDefault TINYINT(1))
BEGIN
    SELECT pm.ProcessName, pm.ProcessId AS ProcessID, pm.ProcessCode AS ShortCode
    FROM ProcessMaster pm
    WHERE pm.IsDeleted = 0 AND (IFNULL(IsAutoProcess, 0) = 0 OR pm.IsDefault = 1) AND (IFNULL(IsDefault, 0) = 0 OR pm.IsDefault = 1)
    ORDER BY pm.Sequence, pm.ProcessName;
END //

DROP PROCEDURE IF EXISTS GetProcess //
CREATE PROCEDURE GetProcess(IN IsAutoProcess TINYINT(1), IN IsDefault TINYINT(1), IN IsInspProcess TINYINT(1), IN IsForging TINYINT(1))
BEGIN
    SELECT pm.ProcessId AS ProcessID, pm.ProcessName, pm.ProcessCode AS ShortCode, pm.Sequence, pm.IsDefault, pm.IsInspection, pm.IsForging
    FROM ProcessMaster pm
    WHERE pm.IsDeleted = 0 AND (IFNULL(IsAutoProcess, 0) = 0 OR pm.IsDefault = 1) AND (IFNULL(IsDefault, 0) = 0 OR pm.IsDefault = 1)
      AND (IFNULL(IsInspProcess, 0) = 0 OR pm.IsInspection = 1) AND (IFNULL(IsForging, 0) = 0 OR pm.IsForging = 1)
    ORDER BY pm.Sequence, pm.ProcessName;
END //

-- Processes the user may transfer to: all for an administrator, else those of the user's departments.
DROP PROCEDURE IF EXISTS FetchToProcessNameAccrdingUser //
CREATE PROCEDURE FetchToProcessNameAccrdingUser(IN UserId INT, IN AutoProcess TINYINT(1), IN IsStockTransReq INT, IN CycleID INT, IN UserType VARCHAR(50))
BEGIN
    SELECT pm.ProcessId AS ProcessID, pm.ProcessName, pm.Sequence
    FROM ProcessMaster pm
    WHERE pm.IsDeleted = 0 AND (IFNULL(AutoProcess, 0) = 0 OR pm.IsDefault = 1)
      AND (UserType IN ('Admin', 'Administrator', '1') OR pm.DepartmentId IS NULL
           OR EXISTS (SELECT 1 FROM UserDepartment ud WHERE ud.UserId = UserId AND ud.DepartmentId = pm.DepartmentId))
    ORDER BY pm.Sequence, pm.ProcessName;
END //

DROP PROCEDURE IF EXISTS GetPageCode //
CREATE PROCEDURE GetPageCode(IN ProcessId CHAR(36))
BEGIN
    SELECT pm.PageCode, pm.ProcessName FROM ProcessMaster pm WHERE pm.ProcessId = ProcessId;
END //

DROP PROCEDURE IF EXISTS GetShortCode //
CREATE PROCEDURE GetShortCode(IN ProcessId CHAR(36))
BEGIN
    SELECT pm.ProcessCode AS ShortCode, pm.ProcessName FROM ProcessMaster pm WHERE pm.ProcessId = ProcessId;
END //

DELIMITER ;
