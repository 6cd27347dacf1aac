-- Die production: castings per die shot, production saved against a batch (OK pieces into the finished stock,
-- rejected ones into RejectionEntry), its edit screen and lookups.
DELIMITER //

DROP PROCEDURE IF EXISTS GetCastingCavityDetailsfromDieID //
CREATE PROCEDURE GetCastingCavityDetailsfromDieID(IN DieId CHAR(36), IN MetalId INT)
BEGIN
    SELECT c.CastingId AS CastingID, c.CastingCode, c.CastingName, p.CavityCount AS NoofCavities,
           IFNULL((SELECT NULLIF(cm.FettlingWeight, 0) FROM CastingMetalMapping cm WHERE cm.CastingId = c.CastingId AND cm.MetalId = MetalId), c.NetWeight) AS CastingNetWeight,
           IFNULL((SELECT NULLIF(cm.GrossWeight, 0) FROM CastingMetalMapping cm WHERE cm.CastingId = c.CastingId AND cm.MetalId = MetalId), c.GrossWeight) AS GrossWeight
    FROM PatternMaster p JOIN CastingMaster c ON c.PatternId = p.PatternId OR c.CastingId = p.CastingId
    WHERE p.PatternId = DieId AND c.IsDeleted = 0
    ORDER BY c.CastingCode;
END //

DROP PROCEDURE IF EXISTS SaveProductionRows //
CREATE PROCEDURE SaveProductionRows(IN BatchId BIGINT, IN EntityId INT, IN PlantId INT, IN UserId INT, IN BatchTable LONGTEXT, IN TimeDetail LONGTEXT)
BEGIN
    DECLARE heat VARCHAR(100) DEFAULT (SELECT pb.HeatNo FROM ProductionBatch pb WHERE pb.BatchId = BatchId);
    DECLARE n INT DEFAULT 0;
    DROP TEMPORARY TABLE IF EXISTS m9_new_production;
    CREATE TEMPORARY TABLE m9_new_production AS
    SELECT CAST(UUID() AS CHAR(36)) AS ProductionId, IFNULL(NULLIF(b.UniqueId, ''), CAST(UUID() AS CHAR(36))) AS EntryId, b.OurEntryNo AS EntryNo,
           IFNULL(NULLIF(heat, ''), IFNULL(NULLIF(c.Batch_No, ''), b.BatchNo)) AS HeatNo, NULLIF(c.HeatCode, '') AS HeatCode, c.Casting_ID AS CastingId,
           NULLIF(b.MetalId, 0) AS MetalId, NULLIF(b.DieID, '00000000-0000-0000-0000-000000000000') AS DieId, NULLIF(b.MachineId, '00000000-0000-0000-0000-000000000000') AS MachineId, NULLIF(b.OperatorID, 0) AS OperatorId,
           IFNULL(b.ProductionDate, NOW()) AS ProductionDate, IFNULL(b.NoOfShots, 0) AS NoOfShots, IFNULL(c.ProductionQty, 0) AS ProductionQty, IFNULL(c.OK_Qty, 0) AS OKQty,
           IFNULL(c.Rejected_qty, 0) AS RejectedQty, IFNULL(c.OK_Qty, 0) * IFNULL(c.Weight, 0) AS Weight, NULLIF(c.ReferanceId, '') AS ReferenceId,
           IFNULL(CAST(NULLIF(c.ReasonID, '') AS UNSIGNED), 0) AS ReasonId
    FROM JSON_TABLE(BatchTable, '$.Casting[*]' COLUMNS (Casting_ID CHAR(36) PATH '$.Casting_ID', ProductionQty DECIMAL(18,3) PATH '$.ProductionQty', OK_Qty DECIMAL(18,3) PATH '$.OK_Qty',
        Rejected_qty DECIMAL(18,3) PATH '$.Rejected_qty', Weight DECIMAL(18,3) PATH '$.Weight', ReasonID VARCHAR(50) PATH '$.ReasonID', HeatCode VARCHAR(50) PATH '$.HeatCode',
        ReferanceId VARCHAR(36) PATH '$.ReferanceId', SerialNo INT PATH '$.SerialNo', UniqueId VARCHAR(36) PATH '$.UniqueId', Batch_No VARCHAR(100) PATH '$.Batch_No')) c
    JOIN JSON_TABLE(BatchTable, '$.Batch[*]' COLUMNS (SrNo INT PATH '$.SrNo', BatchNo VARCHAR(100) PATH '$.BatchNo', ProductionDate DATETIME PATH '$.ProductionDate',
        OurEntryNo VARCHAR(50) PATH '$.OurEntryNo', NoOfShots INT PATH '$.NoOfShots', DieID CHAR(36) PATH '$.DieID', MetalId INT PATH '$.MetalId', MachineId CHAR(36) PATH '$.MachineId',
        OperatorID BIGINT PATH '$.OperatorID', UniqueId VARCHAR(36) PATH '$.UniqueId')) b ON IFNULL(b.UniqueId, '') = IFNULL(c.UniqueId, '') OR (IFNULL(c.UniqueId, '') = '' AND b.SrNo = c.SerialNo)
    WHERE IFNULL(c.Casting_ID, '') <> '';
    INSERT INTO CastingProduction (ProductionId, EntryId, EntryNo, BatchId, HeatNo, HeatCode, CastingId, MetalId, DieId, MachineId, OperatorId, ProductionDate, NoOfShots,
        ProductionQty, OKQty, RejectedQty, Weight, ReferenceId, EntityId, PlantId, CreatedBy)
    SELECT t.ProductionId, t.EntryId, t.EntryNo, NULLIF(BatchId, 0), t.HeatNo, t.HeatCode, t.CastingId, t.MetalId, t.DieId, t.MachineId, t.OperatorId, t.ProductionDate, t.NoOfShots,
           t.ProductionQty, t.OKQty, t.RejectedQty, t.Weight, t.ReferenceId, EntityId, NULLIF(PlantId, 0), UserId
    FROM m9_new_production t;
    SET n = ROW_COUNT();
    INSERT INTO CastingStock (CastingId, HeatNo, HeatCode, Stage, Qty, EntityId, PlantId, ProductionDate)
    SELECT DISTINCT t.CastingId, t.HeatNo, t.HeatCode, 'FG', 0, EntityId, NULLIF(PlantId, 0), t.ProductionDate FROM m9_new_production t
    WHERE t.OKQty > 0
      AND NOT EXISTS (SELECT 1 FROM CastingStock s WHERE s.CastingId = t.CastingId AND s.Stage = 'FG' AND s.EntityId = EntityId AND IFNULL(s.HeatNo, '') = IFNULL(t.HeatNo, '')
                      AND IFNULL(s.PlantId, 0) = IFNULL(PlantId, 0));
    UPDATE CastingStock s JOIN (SELECT t.CastingId, t.HeatNo, SUM(t.OKQty) AS Qty FROM m9_new_production t GROUP BY t.CastingId, t.HeatNo) t
        ON t.CastingId = s.CastingId AND s.Stage = 'FG' AND s.EntityId = EntityId AND IFNULL(s.HeatNo, '') = IFNULL(t.HeatNo, '') AND IFNULL(s.PlantId, 0) = IFNULL(PlantId, 0)
    SET s.Qty = s.Qty + t.Qty;
    INSERT INTO RejectionEntry (BatchId, CastingId, ReasonId, Quantity, RejectionDate, EntityId, PlantId, HeatNo, HeatCode, DieId, MachineId, OperatorId, Stage, Status, PageType, CreatedBy)
    SELECT NULLIF(BatchId, 0), t.CastingId, t.ReasonId, t.RejectedQty, t.ProductionDate, EntityId, NULLIF(PlantId, 0), t.HeatNo, t.HeatCode, t.DieId, t.MachineId, t.OperatorId,
           'Production', 'Rejected', 'Production', UserId
    FROM m9_new_production t WHERE t.RejectedQty > 0;
    INSERT INTO ProductionTimeDetail (BatchId, ReasonId, Reason, StartTime, EndTime, Remark)
    SELECT BatchId, j.ReasonId, j.Reason, j.StartTime, j.EndTime, j.Remark
    FROM JSON_TABLE(IFNULL(TimeDetail, '[]'), '$[*]' COLUMNS (ReasonId BIGINT PATH '$.ReasonId', Reason VARCHAR(200) PATH '$.Reason', StartTime DATETIME PATH '$.StartTime',
        EndTime DATETIME PATH '$.EndTime', Remark VARCHAR(500) PATH '$.Remark')) j;
    DROP TEMPORARY TABLE IF EXISTS m9_new_production;
    SELECT n;
END //

DROP PROCEDURE IF EXISTS RemoveBatchProduction //
CREATE PROCEDURE RemoveBatchProduction(IN BatchId BIGINT, IN UserId INT)
BEGIN
    UPDATE CastingStock s JOIN (SELECT cp.CastingId, cp.HeatNo, cp.EntityId, cp.PlantId, SUM(cp.OKQty) AS Qty FROM CastingProduction cp
                                WHERE cp.BatchId = BatchId AND cp.IsDeleted = 0 GROUP BY cp.CastingId, cp.HeatNo, cp.EntityId, cp.PlantId) t
        ON t.CastingId = s.CastingId AND s.Stage = 'FG' AND t.EntityId = s.EntityId AND IFNULL(s.HeatNo, '') = IFNULL(t.HeatNo, '') AND IFNULL(s.PlantId, 0) = IFNULL(t.PlantId, 0)
    SET s.Qty = s.Qty - t.Qty;
    UPDATE RejectionEntry re SET re.IsDeleted = 1 WHERE re.BatchId = BatchId AND re.PageType = 'Production' AND re.IsDeleted = 0;
    UPDATE CastingProduction cp SET cp.IsDeleted = 1, cp.UpdatedBy = UserId, cp.UpdatedOn = NOW() WHERE cp.BatchId = BatchId AND cp.IsDeleted = 0;
    DELETE FROM ProductionTimeDetail WHERE ProductionTimeDetail.BatchId = BatchId;
END //

DROP PROCEDURE IF EXISTS UpdateProductionEntry //
CREATE PROCEDURE UpdateProductionEntry(IN BatchId BIGINT, IN EntityId INT, IN PlantId INT, IN UserId INT, IN BatchTable LONGTEXT, IN TimeDetail LONGTEXT)
BEGIN
    DROP TEMPORARY TABLE IF EXISTS m9_old_production;
    CREATE TEMPORARY TABLE m9_old_production AS
        SELECT cp.EntryId, cp.CastingId, SUM(cp.OKQty) AS Qty FROM CastingProduction cp WHERE cp.BatchId = BatchId AND cp.IsDeleted = 0 GROUP BY cp.EntryId, cp.CastingId;
    CALL RemoveBatchProduction(BatchId, UserId);
    CALL SaveProductionRows(BatchId, EntityId, PlantId, UserId, BatchTable, TimeDetail);
    INSERT INTO ProductionEditLog (EntryId, CastingId, OldQty, NewQty, EditedBy)
    SELECT o.EntryId, o.CastingId, o.Qty, IFNULL((SELECT SUM(cp.OKQty) FROM CastingProduction cp WHERE cp.BatchId = BatchId AND cp.IsDeleted = 0 AND cp.CastingId = o.CastingId), 0), UserId
    FROM m9_old_production o
    WHERE o.Qty <> IFNULL((SELECT SUM(cp.OKQty) FROM CastingProduction cp WHERE cp.BatchId = BatchId AND cp.IsDeleted = 0 AND cp.CastingId = o.CastingId), 0);
    DROP TEMPORARY TABLE IF EXISTS m9_old_production;
END //

DROP PROCEDURE IF EXISTS ProductionEditData //
CREATE PROCEDURE ProductionEditData(IN BatchId BIGINT, IN EntityId INT, IN PlantId INT)
BEGIN
    SELECT MIN(cp.EntryId) AS UniqueId, ROW_NUMBER() OVER (ORDER BY MIN(cp.CreatedOn), cp.EntryId) AS SrNo, MIN(cp.HeatNo) AS BatchNo,
           DATE_FORMAT(MIN(cp.ProductionDate), '%d %b %Y') AS ProductionDate, MIN(cp.ProductionDate) AS ProductionDateTmp, MIN(m.MetalName) AS MetalName,
           MIN(em.EmployeeName) AS OperatorName, MIN(e.EquipmentName) AS MachineName, MIN(d.PatternCode) AS DieName, MIN(d.DieCode) AS DieCode, MIN(cp.EntryNo) AS OurEntryNo,
           MAX(cp.NoOfShots) AS NoofShots, MIN(cp.DieId) AS DieID, MIN(cp.MetalId) AS MetalID, MIN(cp.MachineId) AS MachineId, MIN(cp.OperatorId) AS OperatorID,
           MIN(cp.ReferenceId) AS ReferanceId, MIN(cp.EntryId) AS ProductionID, MIN(cp.EntryId) AS KnockoutID, MIN(pb.StartTime) AS ST, MIN(pb.EndTime) AS ET,
           IFNULL(MIN(cp.PlantId), 0) AS PlantId
    FROM CastingProduction cp LEFT JOIN MetalMaster m ON m.MetalId = cp.MetalId LEFT JOIN EmployeeMaster em ON em.EmployeeId = cp.OperatorId
    LEFT JOIN Equipment e ON e.EquipmentId = cp.MachineId LEFT JOIN PatternMaster d ON d.PatternId = cp.DieId LEFT JOIN ProductionBatch pb ON pb.BatchId = cp.BatchId
    WHERE cp.BatchId = BatchId AND cp.EntityId = EntityId AND cp.IsDeleted = 0
    GROUP BY cp.EntryId
    ORDER BY SrNo;
END //

DROP PROCEDURE IF EXISTS GetProductionCastingEditData //
CREATE PROCEDURE GetProductionCastingEditData(IN BatchId BIGINT, IN EntityId INT, IN PlantId INT)
BEGIN
    SELECT cp.CastingId AS Casting_ID, c.CastingCode AS Casting_Code, c.CastingName AS Casting_Name, d.CavityCount AS No_of_cavity, c.NetWeight AS Weight,
           cp.OKQty AS OK_Qty, cp.RejectedQty AS Rejected_qty, cp.OKQty * c.NetWeight AS OKQtyWeight, cp.RejectedQty * c.NetWeight AS RejectedQtyWeight, '' AS Reason_rejection,
           cp.DieId AS Die_ID, cp.HeatNo AS Batch_No, DENSE_RANK() OVER (ORDER BY cp.EntryId) AS SerialNo, CAST(cp.ProductionQty AS SIGNED) AS ProductionQty, cp.MetalId AS MetalID, cp.MachineId AS machineid,
           (SELECT MIN(re.ReasonId) FROM RejectionEntry re WHERE re.BatchId = cp.BatchId AND re.CastingId = cp.CastingId AND re.PageType = 'Production' AND re.IsDeleted = 0) AS ReasonID,
           cp.HeatCode, c.GrossWeight, cp.ReferenceId AS ReferanceId, cp.EntryId AS UniqueId, 0 AS HeatCodeId, cp.OKQty AS OKQtyTEMP, cp.RejectedQty AS RejectedQtyTEMP,
           cp.ProductionId AS ProductionID, cp.EntryId AS KnockoutID,
           IFNULL((SELECT SUM(s.Qty) FROM CastingStock s WHERE s.CastingId = cp.CastingId AND s.Stage = 'FG' AND IFNULL(s.HeatNo, '') = IFNULL(cp.HeatNo, '')), 0) AS Stock
    FROM CastingProduction cp JOIN CastingMaster c ON c.CastingId = cp.CastingId LEFT JOIN PatternMaster d ON d.PatternId = cp.DieId
    WHERE cp.BatchId = BatchId AND cp.EntityId = EntityId AND cp.IsDeleted = 0
    ORDER BY cp.CreatedOn, c.CastingCode;
END //

DROP PROCEDURE IF EXISTS FetchProductionCoreDetail //
CREATE PROCEDURE FetchProductionCoreDetail(IN BatchId BIGINT, IN EntityId INT, IN PlantId INT)
BEGIN
    SELECT cs.CoreId AS CoreBoxID, cs.CoreName AS CoreBoxName, cs.CastingId, cs.Qty AS Stock, 1 AS CoreperCasting
    FROM CoreStock cs WHERE cs.EntityId = EntityId AND cs.CastingId IN (SELECT cp.CastingId FROM CastingProduction cp WHERE cp.BatchId = BatchId AND cp.IsDeleted = 0)
    ORDER BY cs.CoreName;
END //

DROP PROCEDURE IF EXISTS ProductionHeatCodeHistory //
CREATE PROCEDURE ProductionHeatCodeHistory(IN BatchId BIGINT, IN EntityId INT, IN PlantId INT)
BEGIN
    SELECT DISTINCT cp.CastingId, c.CastingCode, cp.HeatNo, cp.HeatCode FROM CastingProduction cp JOIN CastingMaster c ON c.CastingId = cp.CastingId
    WHERE cp.BatchId = BatchId AND cp.EntityId = EntityId AND cp.IsDeleted = 0 AND cp.HeatCode IS NOT NULL ORDER BY c.CastingCode, cp.HeatCode;
END //

DROP PROCEDURE IF EXISTS FetchProductionReasonDetails //
CREATE PROCEDURE FetchProductionReasonDetails(IN BatchId BIGINT, IN EntityId INT, IN PlantId INT)
BEGIN
    SELECT t.TimeDetailId, t.ReasonId, IFNULL(r.ReasonName, t.Reason) AS Reason, t.StartTime, t.EndTime, t.Remark
    FROM ProductionTimeDetail t LEFT JOIN ReasonMaster r ON r.ReasonId = t.ReasonId WHERE t.BatchId = BatchId ORDER BY t.StartTime;
END //

DROP PROCEDURE IF EXISTS FetchBatchNo //
CREATE PROCEDURE FetchBatchNo(IN BatchId BIGINT, IN EntityId INT, IN PlantId INT)
BEGIN
    SELECT IFNULL((SELECT IFNULL(pb.HeatNo, pb.BatchNo) FROM ProductionBatch pb WHERE pb.BatchId = BatchId),
                  CONCAT('P', LPAD(IFNULL((SELECT MAX(pb.BatchId) FROM ProductionBatch pb), 0) + 1, 5, '0')));
END //

DROP PROCEDURE IF EXISTS CheckStockByCastingId //
CREATE PROCEDURE CheckStockByCastingId(IN CastingId CHAR(36), IN HeatNo VARCHAR(100), IN EntityId INT, IN PlantId INT)
BEGIN
    SELECT CAST(IFNULL(SUM(s.Qty), 0) AS SIGNED) FROM CastingStock s
    WHERE s.CastingId = CastingId AND s.EntityId = EntityId AND s.Stage = 'FG' AND (IFNULL(HeatNo, '') = '' OR s.HeatNo = HeatNo) AND (IFNULL(PlantId, 0) = 0 OR s.PlantId = PlantId);
END //

DROP PROCEDURE IF EXISTS FetchDiecodeFromMachineId //
CREATE PROCEDURE FetchDiecodeFromMachineId(IN MachineId CHAR(36), IN EntityId INT)
BEGIN
    SELECT p.PatternId AS DieId, p.DieCode, p.PatternCode AS DieName, p.CavityCount AS NoofCavities FROM PatternMaster p
    WHERE p.EntityId = EntityId AND p.IsActive = 1 AND IFNULL(p.DieCode, '') <> ''
      AND (IFNULL(MachineId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR EXISTS (SELECT 1 FROM CastingProduction cp WHERE cp.DieId = p.PatternId AND cp.MachineId = MachineId AND cp.IsDeleted = 0))
    ORDER BY p.DieCode;
END //

DROP PROCEDURE IF EXISTS CheckStockEditProduction //
CREATE PROCEDURE CheckStockEditProduction(IN BatchId BIGINT, IN EntityId INT, IN PlantId INT, IN CastingId CHAR(36))
BEGIN
    SELECT CAST(LEAST(IFNULL((SELECT SUM(cp.OKQty) FROM CastingProduction cp WHERE cp.BatchId = BatchId AND cp.CastingId = CastingId AND cp.IsDeleted = 0), 0),
                      IFNULL((SELECT SUM(s.Qty) FROM CastingStock s WHERE s.CastingId = CastingId AND s.EntityId = EntityId AND s.Stage = 'FG'
                              AND s.HeatNo IN (SELECT cp.HeatNo FROM CastingProduction cp WHERE cp.BatchId = BatchId AND cp.CastingId = CastingId AND cp.IsDeleted = 0)), 0)) AS SIGNED);
END //

DROP PROCEDURE IF EXISTS FetchCoreByCastingID //
CREATE PROCEDURE FetchCoreByCastingID(IN CastingId VARCHAR(36), IN EntityId INT)
BEGIN
    SELECT cs.CoreId AS CoreBoxID, cs.CoreName AS CoreBoxName, cs.Qty AS Stock, 1 AS CoreperCasting, cs.UsedForProduction AS CoreConsumption
    FROM CoreStock cs WHERE cs.CastingId = CastingId AND (IFNULL(EntityId, 0) = 0 OR cs.EntityId = EntityId) ORDER BY cs.CoreName;
END //

DROP PROCEDURE IF EXISTS GetTImeOfbatch //
CREATE PROCEDURE GetTImeOfbatch(IN BatchId BIGINT, IN EntityId INT, IN PlantId INT)
BEGIN
    SELECT IFNULL(STR_TO_DATE(NULLIF(pb.StartTime, ''), '%Y-%m-%d %H:%i:%s'), IFNULL(pb.ProductionDate, NOW())) AS Starttime,
           IFNULL(STR_TO_DATE(NULLIF(pb.EndTime, ''), '%Y-%m-%d %H:%i:%s'), NOW()) AS Endtime
    FROM (SELECT 1) x LEFT JOIN ProductionBatch pb ON pb.BatchId = BatchId;
    SELECT IFNULL((SELECT pm.ProcessId FROM ProcessMaster pm WHERE pm.IsDeleted = 0 ORDER BY pm.IsDefault DESC, pm.Sequence LIMIT 1), '00000000-0000-0000-0000-000000000000') AS ProcessID;
END //
DELIMITER ;
