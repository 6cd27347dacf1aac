-- Rejection entry: rejections of produced castings by reason, process, machine and die; a rejection
-- takes its quantity out of the stage's casting stock (stage FG when none is given) and a delete puts it back.
DELIMITER //

DROP PROCEDURE IF EXISTS FetchRejection //
CREATE PROCEDURE FetchRejection(IN EntityId INT, IN PlantId INT, IN CastingId CHAR(36), IN DateFrom DATETIME, IN DateTo DATETIME)
BEGIN
    SELECT re.RejectionId, re.BatchId, re.HeatNo, re.CastingId, c.CastingCode, c.CastingName, re.ReasonId, r.ReasonName, re.Quantity,
           re.RejectionDate, re.ProcessId, pm.ProcessName, re.MachineId, e.EquipmentName AS MachineName, re.OperatorId, em.EmployeeName AS OperatorName,
           re.Stage, re.Status, re.Remark
    FROM RejectionEntry re
    LEFT JOIN CastingMaster c ON c.CastingId = re.CastingId
    LEFT JOIN ReasonMaster r ON r.ReasonId = re.ReasonId
    LEFT JOIN ProcessMaster pm ON pm.ProcessId = re.ProcessId
    LEFT JOIN Equipment e ON e.EquipmentId = re.MachineId
    LEFT JOIN EmployeeMaster em ON em.EmployeeId = re.OperatorId
    WHERE re.EntityId = EntityId AND re.IsDeleted = 0
      AND (IFNULL(PlantId, 0) = 0 OR re.PlantId = PlantId)
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR re.CastingId = CastingId)
      AND (DateFrom IS NULL OR DateFrom < '1901-01-01' OR re.RejectionDate >= DATE(DateFrom))
      AND (DateTo IS NULL OR DateTo < '1901-01-01' OR re.RejectionDate < DATE(DateTo) + INTERVAL 1 DAY)
    ORDER BY re.RejectionDate DESC, re.RejectionId DESC;
END //

DROP PROCEDURE IF EXISTS FetchDieAllDetailsById //
CREATE PROCEDURE FetchDieAllDetailsById(IN DieId CHAR(36))
BEGIN
    SELECT p.PatternId AS DieId, p.DieCode, p.PatternCode, p.CavityCount AS NoofCavities, c.CastingId, c.CastingCode, c.CastingName, c.MetalId, c.GrossWeight, c.NetWeight
    FROM PatternMaster p LEFT JOIN CastingMaster c ON c.PatternId = p.PatternId OR c.CastingId = p.CastingId
    WHERE p.PatternId = DieId;
END //

DROP PROCEDURE IF EXISTS FetchCastingRecord //
CREATE PROCEDURE FetchCastingRecord(IN CastingId CHAR(36))
BEGIN
    SELECT c.CastingId, c.CastingCode, c.CastingName, c.MetalId, m.MetalName, c.GrossWeight, c.NetWeight, c.PatternId
    FROM CastingMaster c LEFT JOIN MetalMaster m ON m.MetalId = c.MetalId WHERE c.CastingId = CastingId;
END //

DROP PROCEDURE IF EXISTS FetchCastingNameRejection //
CREATE PROCEDURE FetchCastingNameRejection(IN SearchText VARCHAR(200), IN EntityId INT)
BEGIN
    SELECT c.CastingId, c.CastingName, c.CastingCode FROM CastingMaster c
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0 AND c.IsActive = 1 AND (IFNULL(SearchText, '') = '' OR c.CastingName LIKE CONCAT('%', SearchText, '%'))
    ORDER BY c.CastingName;
END //

DROP PROCEDURE IF EXISTS FetchCastingCodeRejection //
CREATE PROCEDURE FetchCastingCodeRejection(IN SearchText VARCHAR(200), IN EntityId INT)
BEGIN
    SELECT c.CastingId, c.CastingCode, c.CastingName FROM CastingMaster c
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0 AND c.IsActive = 1 AND (IFNULL(SearchText, '') = '' OR c.CastingCode LIKE CONCAT('%', SearchText, '%'))
    ORDER BY c.CastingCode;
END //

DROP PROCEDURE IF EXISTS FetchDieDetail //
CREATE PROCEDURE FetchDieDetail(IN SearchText VARCHAR(200), IN EntityId INT)
BEGIN
    SELECT p.PatternId AS DieId, p.DieCode, p.PatternCode, p.CavityCount AS NoofCavities FROM PatternMaster p
    WHERE p.EntityId = EntityId AND p.IsActive = 1 AND IFNULL(p.DieCode, '') <> '' AND (IFNULL(SearchText, '') = '' OR p.DieCode LIKE CONCAT('%', SearchText, '%'))
    ORDER BY p.DieCode;
END //

DROP PROCEDURE IF EXISTS FetchMachineOperatorByProcess //
CREATE PROCEDURE FetchMachineOperatorByProcess(IN ProcessId CHAR(36), IN EntityId INT)
BEGIN
    SELECT e.EmployeeId, e.EmployeeName FROM EmployeeMaster e JOIN ProcessMaster pm ON pm.ProcessId = ProcessId
    WHERE (e.ProcessId = pm.ProcessId OR e.DepartmentId = pm.DepartmentId) AND e.EntityId = EntityId AND e.IsDeleted = 0 ORDER BY e.EmployeeName;
END //

DROP PROCEDURE IF EXISTS FetchMachineRecordByProcess //
CREATE PROCEDURE FetchMachineRecordByProcess(IN ProcessId CHAR(36), IN EntityId INT, IN PlantId INT)
BEGIN
    SELECT e.EquipmentId AS MachineId, e.EquipmentCode AS MachineCode, e.EquipmentName AS MachineName
    FROM Equipment e JOIN DepartmentMaster d ON CAST(d.SysDepartmentId AS CHAR) = e.SysDepartmentId JOIN ProcessMaster pm ON pm.DepartmentId = d.DepartmentId
    WHERE pm.ProcessId = ProcessId AND e.EntityId = EntityId AND e.IsInActive = 0 AND (IFNULL(PlantId, 0) = 0 OR e.PlantId = PlantId)
    ORDER BY e.EquipmentName;
END //

DROP PROCEDURE IF EXISTS FetchCastCode //
CREATE PROCEDURE FetchCastCode(IN DieId CHAR(36))
BEGIN
    SELECT c.CastingId, c.CastingCode, c.CastingName FROM CastingMaster c JOIN PatternMaster p ON c.PatternId = p.PatternId OR c.CastingId = p.CastingId
    WHERE p.PatternId = DieId AND c.IsDeleted = 0 ORDER BY c.CastingCode;
END //

DROP PROCEDURE IF EXISTS ShowAllProcessName //
CREATE PROCEDURE ShowAllProcessName(IN EntityId INT)
BEGIN
    SELECT pm.ProcessId, pm.ProcessName FROM ProcessMaster pm WHERE pm.EntityId = EntityId AND pm.IsDeleted = 0 ORDER BY pm.Sequence, pm.ProcessName;
END //

DROP PROCEDURE IF EXISTS IsPatternOrDie //
CREATE PROCEDURE IsPatternOrDie(IN CastingId CHAR(36))
BEGIN
    SELECT IF(EXISTS (SELECT 1 FROM CastingMaster c JOIN PatternMaster p ON p.PatternId = c.PatternId
                      WHERE c.CastingId = CastingId AND IFNULL(p.DieCode, '') <> ''), 1, 0);
END //

DROP PROCEDURE IF EXISTS InsertRejection //
CREATE PROCEDURE InsertRejection(IN EntityId INT, IN PlantId INT, IN BatchId BIGINT, IN CastingId CHAR(36), IN DieId CHAR(36), IN ProcessId CHAR(36),
    IN MachineId CHAR(36), IN OperatorId BIGINT, IN ReasonId BIGINT, IN Quantity DECIMAL(18,3), IN RejectionDate DATETIME, IN HeatNo VARCHAR(100),
    IN Stage VARCHAR(30), IN Status VARCHAR(20), IN Remark VARCHAR(500), IN UserId INT)
BEGIN
    INSERT INTO RejectionEntry (BatchId, CastingId, ReasonId, Quantity, RejectionDate, EntityId, PlantId, HeatNo, ProcessId, MachineId, OperatorId, DieId, Stage, Status, Remark, CreatedBy)
    VALUES (NULLIF(BatchId, 0), CastingId, ReasonId, Quantity, IF(RejectionDate < '1901-01-01', NOW(), RejectionDate), EntityId, NULLIF(PlantId, 0), HeatNo, ProcessId,
            MachineId, NULLIF(OperatorId, 0), DieId, IFNULL(NULLIF(Stage, ''), 'FG'), IFNULL(NULLIF(Status, ''), 'Rejected'), Remark, UserId);
    UPDATE CastingStock s SET s.Qty = s.Qty - Quantity
    WHERE s.CastingId = CastingId AND s.EntityId = EntityId AND s.Stage = IFNULL(NULLIF(Stage, ''), 'FG') AND IFNULL(s.HeatNo, '') = IFNULL(HeatNo, '')
    LIMIT 1;
END //

DROP PROCEDURE IF EXISTS FetchCastCodeListOfBatch //
CREATE PROCEDURE FetchCastCodeListOfBatch(IN BatchId BIGINT)
BEGIN
    SELECT cp.CastingId, c.CastingCode, c.CastingName, cp.HeatNo, SUM(cp.OKQty) AS OKQty
    FROM CastingProduction cp JOIN CastingMaster c ON c.CastingId = cp.CastingId
    WHERE cp.BatchId = BatchId AND cp.IsDeleted = 0
    GROUP BY cp.CastingId, c.CastingCode, c.CastingName, cp.HeatNo ORDER BY c.CastingCode;
END //

DROP PROCEDURE IF EXISTS CheckStage //
CREATE PROCEDURE CheckStage(IN CastingId CHAR(36), IN HeatNo VARCHAR(100), IN Stage VARCHAR(30), IN Quantity DECIMAL(18,3), IN EntityId INT)
BEGIN
    SELECT IF(IFNULL((SELECT SUM(s.Qty) FROM CastingStock s WHERE s.CastingId = CastingId AND s.EntityId = EntityId
                      AND s.Stage = IFNULL(NULLIF(Stage, ''), 'FG') AND (IFNULL(HeatNo, '') = '' OR s.HeatNo = HeatNo)), 0) >= Quantity, 1, 0);
END //

DROP PROCEDURE IF EXISTS DeleteRejection //
CREATE PROCEDURE DeleteRejection(IN RejectionId BIGINT, IN UserId INT)
BEGIN
    UPDATE CastingStock s JOIN RejectionEntry re ON re.CastingId = s.CastingId AND re.EntityId = s.EntityId AND s.Stage = re.Stage AND IFNULL(s.HeatNo, '') = IFNULL(re.HeatNo, '')
    SET s.Qty = s.Qty + re.Quantity
    WHERE re.RejectionId = RejectionId AND re.IsDeleted = 0;
    UPDATE RejectionEntry re SET re.IsDeleted = 1 WHERE re.RejectionId = RejectionId AND re.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS CheckOnHoldRejctionFromInhouse //
CREATE PROCEDURE CheckOnHoldRejctionFromInhouse(IN CastingId CHAR(36), IN HeatNo VARCHAR(100), IN EntityId INT)
BEGIN
    SELECT COUNT(*) FROM RejectionEntry re
    WHERE re.CastingId = CastingId AND re.EntityId = EntityId AND re.IsDeleted = 0 AND re.Status = 'OnHold' AND re.PageType = 'Inhouse'
      AND (IFNULL(HeatNo, '') = '' OR re.HeatNo = HeatNo);
END //

DELIMITER ;
