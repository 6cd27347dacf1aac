DELIMITER //

-- A machine shop (or rework) process-perform entry with the names of what it points at; deleted entries left out.
CREATE OR REPLACE VIEW vwProcessPerform AS
SELECT p.MSProcessPerformID, p.EntryNo, p.ProcessDate, p.ProcessEndDate, p.StartTime, p.EndTime,
    p.CastingId, c.CastingCode, c.CastingName, p.ProcessId, pm.ProcessName, p.BatchId, b.HeatNo, p.HeatCode, p.SwapHeatCode,
    p.Qty, p.RejectedQty, p.Qty - p.RejectedQty AS OkQty, p.ReasonId, r.ReasonName, p.IsRework,
    p.MachineId, e.EquipmentName AS MachineName, p.ContractorId, p.OperatorId, emp.EmployeeName AS OperatorName, p.ShiftId, p.TargetQty,
    p.Remarks, p.EntityId, p.PlantId, pl.PlantName, p.CreatedBy, p.CreatedOn, p.UpdatedBy, p.UpdatedOn
FROM MSProcessPerform p
LEFT JOIN CastingMaster c ON c.CastingId = p.CastingId
LEFT JOIN ProcessMaster pm ON pm.ProcessId = p.ProcessId
LEFT JOIN ProductionBatch b ON b.BatchId = p.BatchId
LEFT JOIN ReasonMaster r ON r.ReasonId = p.ReasonId
LEFT JOIN Equipment e ON e.EquipmentId = p.MachineId
LEFT JOIN EmployeeMaster emp ON emp.EmployeeId = p.OperatorId
LEFT JOIN PlantMaster pl ON pl.PlantId = p.PlantId
WHERE p.IsDeleted = 0 //

-- Fills tmpProcessPerform with the entries of the register's filters (an empty plant, date, casting, process or heat code means any).
DROP PROCEDURE IF EXISTS FilterProcessPerform //
CREATE PROCEDURE FilterProcessPerform(IN EntityId INT, IN PlantId VARCHAR(500), IN DateFrom DATETIME, IN DateTo DATETIME,
    IN CastingId CHAR(36), IN ProcessId CHAR(36), IN HeatCode VARCHAR(50), IN IsRework TINYINT(1))
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmpProcessPerform;
    CREATE TEMPORARY TABLE tmpProcessPerform (MSProcessPerformID CHAR(36) NOT NULL PRIMARY KEY)
    SELECT p.MSProcessPerformID FROM MSProcessPerform p
    WHERE p.IsDeleted = 0 AND p.IsRework = IFNULL(IsRework, 0) AND p.EntityId = EntityId
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(p.PlantId, PlantId) > 0)
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR p.ProcessDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR p.ProcessDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR p.CastingId = CastingId)
      AND (IFNULL(ProcessId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR p.ProcessId = ProcessId)
      AND (IFNULL(HeatCode, '') = '' OR p.HeatCode = HeatCode);
END //

-- The machine shop's processes, in their order.
DROP PROCEDURE IF EXISTS GetProcessPerformProcess //
CREATE PROCEDURE GetProcessPerformProcess()
BEGIN
    SELECT pm.ProcessId, pm.ProcessCode, pm.ProcessName, pm.Sequence
    FROM ProcessMaster pm WHERE pm.IsDeleted = 0 AND pm.IsFoundryReturn = 0
    ORDER BY pm.Sequence, pm.ProcessName;
END //

-- The processes the entity's machine shop entries were booked on (of the casting, when one is given).
DROP PROCEDURE IF EXISTS GetProcessPerformProcessDropDown //
CREATE PROCEDURE GetProcessPerformProcessDropDown(IN EntityId INT, IN CastingId CHAR(36))
BEGIN
    SELECT DISTINCT v.ProcessId, v.ProcessName FROM vwProcessPerform v
    WHERE v.EntityId = EntityId AND v.IsRework = 0
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR v.CastingId = CastingId)
    ORDER BY v.ProcessName;
END //

-- One page of the register, newest first; a page size of 0 gives every row.
DROP PROCEDURE IF EXISTS GetProcessPerformDetail //
CREATE PROCEDURE GetProcessPerformDetail(IN PageNumber INT, IN PageSize INT, IN EntityId INT, IN PlantId VARCHAR(500), IN DateFrom DATETIME,
    IN DateTo DATETIME, IN CastingId CHAR(36), IN ProcessId CHAR(36), IN HeatCode VARCHAR(50), IN IsRework TINYINT(1))
BEGIN
    DECLARE lim BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0, 18446744073709551615, PageSize);
    DECLARE off BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0 OR IFNULL(PageNumber, 0) <= 1, 0, (PageNumber - 1) * PageSize);
    CALL FilterProcessPerform(EntityId, PlantId, DateFrom, DateTo, CastingId, ProcessId, HeatCode, IsRework);
    SELECT v.* FROM tmpProcessPerform t JOIN vwProcessPerform v ON v.MSProcessPerformID = t.MSProcessPerformID
    ORDER BY v.ProcessDate DESC, v.CreatedOn DESC
    LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetProcessPerformTotalRecords //
CREATE PROCEDURE GetProcessPerformTotalRecords(IN EntityId INT, IN PlantId VARCHAR(500), IN DateFrom DATETIME, IN DateTo DATETIME,
    IN CastingId CHAR(36), IN ProcessId CHAR(36), IN HeatCode VARCHAR(50), IN IsRework TINYINT(1))
BEGIN
    CALL FilterProcessPerform(EntityId, PlantId, DateFrom, DateTo, CastingId, ProcessId, HeatCode, IsRework);
    SELECT COUNT(*) AS TotalRecords FROM tmpProcessPerform t;
END //

DROP PROCEDURE IF EXISTS GetProcessPerformDataForDownload //
CREATE PROCEDURE GetProcessPerformDataForDownload(IN EntityId INT, IN PlantId VARCHAR(500), IN DateFrom DATETIME, IN DateTo DATETIME,
    IN CastingId CHAR(36), IN ProcessId CHAR(36), IN HeatCode VARCHAR(50), IN IsRework TINYINT(1))
BEGIN
    CALL GetProcessPerformDetail(0, 0, EntityId, PlantId, DateFrom, DateTo, CastingId, ProcessId, HeatCode, IsRework);
END //

-- Who made the entry and who changed it last.
DROP PROCEDURE IF EXISTS GeteditlogProcessPerform //
CREATE PROCEDURE GeteditlogProcessPerform(IN MSProcessPerformID CHAR(36))
BEGIN
    SELECT p.MSProcessPerformID, p.EntryNo, cu.UserName AS CreatedBy, p.CreatedOn, uu.UserName AS UpdatedBy, p.UpdatedOn
    FROM MSProcessPerform p
    LEFT JOIN UserMaster cu ON cu.UserId = p.CreatedBy
    LEFT JOIN UserMaster uu ON uu.UserId = p.UpdatedBy
    WHERE p.MSProcessPerformID = MSProcessPerformID;
END //

DROP PROCEDURE IF EXISTS GeteditlogMachineShop //
CREATE PROCEDURE GeteditlogMachineShop(IN MSProcessPerformID CHAR(36))
BEGIN
    CALL GeteditlogProcessPerform(MSProcessPerformID);
END //

DROP PROCEDURE IF EXISTS GetMachineShopEditData //
CREATE PROCEDURE GetMachineShopEditData(IN MSProcessPerformID CHAR(36))
BEGIN
    SELECT v.* FROM vwProcessPerform v WHERE v.MSProcessPerformID = MSProcessPerformID;
END //

-- What the entry (ReferenceId) consumed, batch by batch; an empty item, a plant or entity of 0 means any.
DROP PROCEDURE IF EXISTS GetConsumption //
CREATE PROCEDURE GetConsumption(IN ReferenceId CHAR(36), IN PurchaseItemId CHAR(36), IN PlantId INT, IN EntityId INT)
BEGIN
    SELECT c.ConsumptionBatchId AS ConsumptionID, c.PurchaseItemId, i.ItemCode, i.ItemName, c.RawBatchId, s.RawBatchNo, s.UOM,
        c.ConsumptionQty AS Qty, IFNULL(s.BatchStock, 0) AS BatchStock
    FROM ConsumptionBatchDetail c
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemID = c.PurchaseItemId
    LEFT JOIN ItemBatchStock s ON s.RawBatchId = c.RawBatchId
    WHERE c.ReferenceId = ReferenceId
      AND (IFNULL(PurchaseItemId, '') = '' OR c.PurchaseItemId = PurchaseItemId)
      AND (IFNULL(PlantId, 0) = 0 OR c.PlantId = PlantId)
      AND (IFNULL(EntityId, 0) = 0 OR c.EntityId = EntityId)
    ORDER BY i.ItemName, c.RawBatchId;
END //

-- The delays booked against the entry, with their minutes; a plant or entity of 0 means any.
DROP PROCEDURE IF EXISTS FetchProcessPerformData_Change_Time //
CREATE PROCEDURE FetchProcessPerformData_Change_Time(IN MSProcessPerformID CHAR(36), IN PlantId INT, IN EntityId INT)
BEGIN
    SELECT d.DelayId, d.ReasonId, r.ReasonName, d.FromTime, d.ToTime, TIMESTAMPDIFF(MINUTE, d.FromTime, d.ToTime) AS Minutes, d.Remarks
    FROM MSProcessDelay d LEFT JOIN ReasonMaster r ON r.ReasonId = d.ReasonId
    WHERE d.MSProcessPerformID = MSProcessPerformID
      AND (IFNULL(PlantId, 0) = 0 OR d.PlantId = PlantId)
      AND (IFNULL(EntityId, 0) = 0 OR d.EntityId = EntityId)
    ORDER BY d.FromTime;
END //

-- The entry can go only while the good castings it put at its process are still there: then they leave that
-- stock for the stock they came from and the entry is flagged deleted (1);
-- 0 when they have moved on, -1 when there is no such entry.
DROP PROCEDURE IF EXISTS CheckStockForDeleteAndDeleteProcessPerform //
CREATE PROCEDURE CheckStockForDeleteAndDeleteProcessPerform(IN MSProcessPerformID CHAR(36), IN UserId INT)
BEGIN
    DECLARE vOk DECIMAL(18,3);
    DECLARE vStockId BIGINT DEFAULT NULL;
    DECLARE vFromId BIGINT DEFAULT NULL;
    DECLARE vFound INT DEFAULT 0;
    SELECT COUNT(*), MAX(p.Qty - p.RejectedQty) INTO vFound, vOk FROM MSProcessPerform p
    WHERE p.MSProcessPerformID = MSProcessPerformID AND p.IsDeleted = 0;
    IF vFound = 0 THEN
        SELECT -1 AS Result;
    ELSE
        SELECT s.CastingStockId INTO vStockId FROM CastingStock s JOIN MSProcessPerform p ON p.MSProcessPerformID = MSProcessPerformID
        WHERE s.CastingId = p.CastingId AND s.ProcessId = p.ProcessId AND s.EntityId = p.EntityId
          AND IFNULL(s.PlantId, 0) = IFNULL(p.PlantId, 0) AND IFNULL(s.HeatCode, '') = IFNULL(p.HeatCode, '') AND s.Qty >= vOk
        ORDER BY s.CastingStockId LIMIT 1;
        IF vStockId IS NULL AND vOk > 0 THEN
            SELECT 0 AS Result;
        ELSE
            UPDATE CastingStock s SET s.Qty = s.Qty - vOk WHERE s.CastingStockId = vStockId;
            SELECT MIN(s.CastingStockId) INTO vFromId FROM CastingStock s JOIN MSProcessPerform p ON p.MSProcessPerformID = MSProcessPerformID
            WHERE s.CastingId = p.CastingId AND IFNULL(s.ProcessId, '') = IFNULL(NULLIF(p.FromProcessId, '00000000-0000-0000-0000-000000000000'), '')
              AND s.EntityId = p.EntityId AND IFNULL(s.PlantId, 0) = IFNULL(p.PlantId, 0) AND IFNULL(s.HeatCode, '') = IFNULL(p.HeatCode, '');
            UPDATE CastingStock s SET s.Qty = s.Qty + vOk WHERE s.CastingStockId = vFromId;
            UPDATE MSProcessPerform p SET p.IsDeleted = 1, p.UpdatedBy = UserId, p.UpdatedOn = NOW() WHERE p.MSProcessPerformID = MSProcessPerformID;
            SELECT 1 AS Result;
        END IF;
    END IF;
END //

-- Casting stock that can be moved into a process, heat code by heat code (at the given process, or anywhere when none), then its total.
DROP PROCEDURE IF EXISTS ProcessPerformTransferStock //
CREATE PROCEDURE ProcessPerformTransferStock(IN CastingId CHAR(36), IN ProcessId CHAR(36), IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT s.CastingId, s.HeatNo, s.HeatCode, s.Stage, s.ProcessId, pm.ProcessName, SUM(s.Qty) AS Stock
    FROM CastingStock s LEFT JOIN ProcessMaster pm ON pm.ProcessId = s.ProcessId
    WHERE s.CastingId = CastingId AND s.EntityId = EntityId AND s.Qty > 0
      AND (IFNULL(ProcessId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR s.ProcessId = ProcessId)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(s.PlantId, PlantId) > 0)
    GROUP BY s.CastingId, s.HeatNo, s.HeatCode, s.Stage, s.ProcessId, pm.ProcessName
    ORDER BY s.HeatCode;
    SELECT IFNULL(SUM(s.Qty), 0) AS TotalStock
    FROM CastingStock s
    WHERE s.CastingId = CastingId AND s.EntityId = EntityId AND s.Qty > 0
      AND (IFNULL(ProcessId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR s.ProcessId = ProcessId)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(s.PlantId, PlantId) > 0);
END //

DROP PROCEDURE IF EXISTS MsProcessPerformTransferStock //
CREATE PROCEDURE MsProcessPerformTransferStock(IN CastingId CHAR(36), IN ProcessId CHAR(36), IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    CALL ProcessPerformTransferStock(CastingId, ProcessId, EntityId, PlantId);
END //

-- Entries whose heat code was swapped: the code before and after.
DROP PROCEDURE IF EXISTS GetHeatSwapDetail //
CREATE PROCEDURE GetHeatSwapDetail(IN EntityId INT, IN PlantId VARCHAR(500), IN DateFrom DATETIME, IN DateTo DATETIME,
    IN CastingId CHAR(36), IN ProcessId CHAR(36), IN HeatCode VARCHAR(50), IN IsRework TINYINT(1))
BEGIN
    CALL FilterProcessPerform(EntityId, PlantId, DateFrom, DateTo, CastingId, ProcessId, NULL, IsRework);
    SELECT v.MSProcessPerformID, v.EntryNo, v.ProcessDate, v.CastingCode, v.CastingName, v.ProcessName,
        v.SwapHeatCode AS OldHeatCode, v.HeatCode AS NewHeatCode, v.Qty
    FROM tmpProcessPerform t JOIN vwProcessPerform v ON v.MSProcessPerformID = t.MSProcessPerformID
    WHERE IFNULL(v.SwapHeatCode, '') <> '' AND (IFNULL(HeatCode, '') = '' OR v.HeatCode = HeatCode OR v.SwapHeatCode = HeatCode)
    ORDER BY v.ProcessDate DESC;
END //

-- The heat of one entry.
DROP PROCEDURE IF EXISTS GetProcessPerformHeatDetail //
CREATE PROCEDURE GetProcessPerformHeatDetail(IN MSProcessPerformID CHAR(36))
BEGIN
    SELECT v.MSProcessPerformID, v.BatchId, v.HeatNo, v.HeatCode, v.SwapHeatCode, v.Qty, v.RejectedQty, v.OkQty
    FROM vwProcessPerform v WHERE v.MSProcessPerformID = MSProcessPerformID;
END //

-- The register's quantities heat code by heat code.
DROP PROCEDURE IF EXISTS GetProcessPerformDetailHeatCode //
CREATE PROCEDURE GetProcessPerformDetailHeatCode(IN EntityId INT, IN PlantId VARCHAR(500), IN DateFrom DATETIME, IN DateTo DATETIME,
    IN CastingId CHAR(36), IN ProcessId CHAR(36), IN HeatCode VARCHAR(50), IN IsRework TINYINT(1))
BEGIN
    CALL FilterProcessPerform(EntityId, PlantId, DateFrom, DateTo, CastingId, ProcessId, HeatCode, IsRework);
    SELECT v.CastingId, v.CastingName, v.ProcessName, v.HeatCode, SUM(v.Qty) AS Qty, SUM(v.RejectedQty) AS RejectedQty, SUM(v.OkQty) AS OkQty
    FROM tmpProcessPerform t JOIN vwProcessPerform v ON v.MSProcessPerformID = t.MSProcessPerformID
    GROUP BY v.CastingId, v.CastingName, v.ProcessName, v.HeatCode
    ORDER BY v.CastingName, v.HeatCode;
END //

-- The register's rejections heat code by heat code and reason.
DROP PROCEDURE IF EXISTS GetProcessPerformHeatRejDetail //
CREATE PROCEDURE GetProcessPerformHeatRejDetail(IN EntityId INT, IN PlantId VARCHAR(500), IN DateFrom DATETIME, IN DateTo DATETIME,
    IN CastingId CHAR(36), IN ProcessId CHAR(36), IN HeatCode VARCHAR(50), IN IsRework TINYINT(1))
BEGIN
    CALL FilterProcessPerform(EntityId, PlantId, DateFrom, DateTo, CastingId, ProcessId, HeatCode, IsRework);
    SELECT v.CastingId, v.CastingName, v.ProcessName, v.HeatCode, v.ReasonId, v.ReasonName, SUM(v.RejectedQty) AS RejectedQty
    FROM tmpProcessPerform t JOIN vwProcessPerform v ON v.MSProcessPerformID = t.MSProcessPerformID
    WHERE v.RejectedQty > 0
    GROUP BY v.CastingId, v.CastingName, v.ProcessName, v.HeatCode, v.ReasonId, v.ReasonName
    ORDER BY v.CastingName, v.HeatCode;
END //

-- Production process: changing a machine-shop entry.

-- Changes the entry's times, contractor, shift and remark, and stores its delays and consumption anew.
DROP PROCEDURE IF EXISTS UpdateMachineShopEntry //
CREATE PROCEDURE UpdateMachineShopEntry(IN MSProcessPerformID CHAR(36), IN PartId CHAR(36), IN CastingId CHAR(36), IN ProcessId CHAR(36), IN ProcessFrom CHAR(36), IN MetalId BIGINT,
    IN TransferQty BIGINT, IN ProcessTransferDate DATETIME, IN ProcessTransferEndDate DATETIME, IN StartTime DATETIME, IN EndTime DATETIME, IN SetupStartTime DATETIME,
    IN SetupEndTime DATETIME, IN IsSetupNotRequired TINYINT(1), IN Weight DOUBLE, IN ContractorID INT, IN UserID INT, IN EntityID INT, IN PlantId INT, IN MachineId CHAR(36),
    IN ConvertToPartId CHAR(36), IN LastFewEntriesForWt INT, IN ShiftId INT, IN Remarks VARCHAR(500), IN ConsumptionRows LONGTEXT, IN TimeRows LONGTEXT,
    IN IsConsumptionMethod TINYINT(1), IN IsInwardBatchWise TINYINT(1), IN IsCastCodeEnable TINYINT(1))
BEGIN
    UPDATE MSProcessPerform p
    SET p.ProcessDate = ProcessTransferDate, p.ProcessEndDate = ProcessTransferEndDate, p.StartTime = StartTime, p.EndTime = EndTime,
        p.SetupStartTime = IF(IsSetupNotRequired, NULL, SetupStartTime), p.SetupEndTime = IF(IsSetupNotRequired, NULL, SetupEndTime),
        p.ContractorId = NULLIF(ContractorID, 0), p.ShiftId = NULLIF(ShiftId, 0), p.Remarks = Remarks, p.UpdatedBy = UserID, p.UpdatedOn = NOW()
    WHERE p.MSProcessPerformID = MSProcessPerformID AND p.IsDeleted = 0;
    IF ROW_COUNT() > 0 THEN
        CALL SaveProcessDelays(MSProcessPerformID, TimeRows, StartTime, EntityID, PlantId);
        CALL ReverseProcessConsumption(MSProcessPerformID);
        CALL SaveProcessConsumption(MSProcessPerformID, ConsumptionRows, EntityID, PlantId);
    END IF;
END //

DELIMITER ;
