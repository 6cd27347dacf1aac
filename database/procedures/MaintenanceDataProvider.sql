DELIMITER //

DROP PROCEDURE IF EXISTS GetMachineNameForMachineShop //
CREATE PROCEDURE GetMachineNameForMachineShop(IN MachineId CHAR(36), IN DepartmentCode VARCHAR(20), IN EntityId BIGINT)
BEGIN
    SELECT e.EquipmentId AS MachineId, e.EquipmentCode, e.EquipmentType
    FROM Equipment e
    WHERE e.EntityId = EntityId AND e.IsInActive = 0
      AND (IFNULL(MachineId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR e.EquipmentId = MachineId)
      AND (IFNULL(DepartmentCode, '') = '' OR e.DepartmentCode = DepartmentCode)
    ORDER BY e.EquipmentCode;
END //

DROP PROCEDURE IF EXISTS Fetch_BreakReason //
CREATE PROCEDURE Fetch_BreakReason()
BEGIN
    SELECT r.ReasonName AS BreakReason FROM ReasonMaster r WHERE r.ReasonType = 'Break' AND r.IsDeleted = 0 ORDER BY r.ReasonName;
END //

DROP PROCEDURE IF EXISTS Fetch_MaintenanceReason //
CREATE PROCEDURE Fetch_MaintenanceReason()
BEGIN
    SELECT r.ReasonId AS ReasonID, r.ReasonName AS Reason, r.IsDeleted, NULL AS SysDepartmentId FROM ReasonMaster r
    WHERE r.ReasonType = 'Maintenance' AND r.IsDeleted = 0 ORDER BY r.ReasonName;
END //

DROP PROCEDURE IF EXISTS Fetch_MachineTool //
CREATE PROCEDURE Fetch_MachineTool()
BEGIN
    SELECT i.ItemName, i.ItemCode, i.PurchaseItemId FROM PurchaseItemMaster i JOIN PurchaseItemTypeMaster t ON t.PurchaseItemTypeId = i.PurchaseItemTypeId
    WHERE t.TypeName = 'Machine Tool' AND i.IsDeleted = 0 ORDER BY i.ItemName;
END //

-- Breakdown (idle) hours of each machine between the dates.
DROP PROCEDURE IF EXISTS GetMachineIdealTimeReport //
CREATE PROCEDURE GetMachineIdealTimeReport(IN StartDate DATETIME, IN EndDate DATETIME, IN EntityId INT, IN PlantIdString VARCHAR(500))
BEGIN
    SELECT e.EquipmentCode, e.EquipmentName, COUNT(m.MaintenanceEntryId) AS Breakdowns,
        ROUND(SUM(TIMESTAMPDIFF(MINUTE, TIMESTAMP(m.FromDate, IFNULL(m.FromTime, '00:00')), TIMESTAMP(m.ToDate, IFNULL(m.ToTime, '00:00')))) / 60, 2) AS IdleHours
    FROM MaintenanceEntry m JOIN Equipment e ON e.EquipmentId = m.EquipmentId
    WHERE m.EntityId = EntityId AND m.FromDate >= DATE(StartDate) AND m.FromDate <= DATE(EndDate)
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(e.PlantId, PlantIdString))
    GROUP BY e.EquipmentCode, e.EquipmentName
    ORDER BY e.EquipmentCode;
END //

-- Machine shop filter lists: 1 castings, 2 machines, 3 customers, 4 contractors.
DROP PROCEDURE IF EXISTS FetchMachineFilter //
CREATE PROCEDURE FetchMachineFilter(IN EntityId INT, IN Parameter INT)
BEGIN
    IF Parameter = 1 THEN
        SELECT c.CastingId, c.CastingName, c.CastingCode FROM CastingMaster c WHERE c.EntityId = EntityId AND c.IsDeleted = 0 ORDER BY c.CastingName;
    ELSEIF Parameter = 2 THEN
        SELECT e.EquipmentId AS MachineId, e.EquipmentName AS MachineName FROM Equipment e
        WHERE e.EntityId = EntityId AND e.IsInActive = 0 ORDER BY e.EquipmentName;
    ELSEIF Parameter = 3 THEN
        SELECT cu.CustomerId, cu.CustomerName FROM CustomerMaster cu WHERE cu.EntityId = EntityId AND cu.CustomerFlag = 'C' ORDER BY cu.CustomerName;
    ELSE
        SELECT ct.EmployeeId AS ContractorId, ct.EmployeeName AS ContractorName FROM EmployeeMaster ct
        WHERE ct.EntityId = EntityId AND ct.IsContractor = 1 AND ct.IsDeleted = 0 ORDER BY ct.EmployeeName;
    END IF;
END //

-- Table 0: machine shop entries; table 1: FlagForColumn 1 when the operator column applies (no single operator asked).
DROP PROCEDURE IF EXISTS GetMachineShopReport //
CREATE PROCEDURE GetMachineShopReport(IN StartDate DATETIME, IN EndDate DATETIME, IN CastingId CHAR(36), IN OperatorId INT, IN MachineId CHAR(36),
    IN CustomerId CHAR(36), IN EntityId INT, IN PlantIdString VARCHAR(500))
BEGIN
    SELECT DATE_FORMAT(ms.EntryDate, '%d-%m-%Y') AS `Date`, ms.ProcessQty, TIME_FORMAT(ms.StartTime, '%H:%i') AS StartTime,
        TIME_FORMAT(ms.EndTime, '%H:%i') AS EndTime, TIME_FORMAT(TIMEDIFF(ms.EndTime, ms.StartTime), '%H:%i') AS TimeDiff,
        c.CastingName AS PartName, c.CastingCode AS PartCode, emp.EmployeeName AS `Operator`, pr.ProcessName AS Process,
        e.EquipmentName AS Machine, ms.Remarks
    FROM MachineShopEntry ms
    LEFT JOIN CastingMaster c ON c.CastingId = ms.CastingId
    LEFT JOIN EmployeeMaster emp ON emp.EmployeeId = ms.OperatorId
    LEFT JOIN ProcessMaster pr ON pr.ProcessId = ms.ProcessId
    LEFT JOIN Equipment e ON e.EquipmentId = ms.MachineId
    WHERE ms.EntityId = EntityId AND ms.EntryDate >= DATE(StartDate) AND ms.EntryDate <= DATE(EndDate)
      AND (IFNULL(PlantIdString, '') = '' OR FIND_IN_SET(ms.PlantId, PlantIdString))
      AND (IFNULL(CastingId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR ms.CastingId = CastingId)
      AND (IFNULL(OperatorId, 0) = 0 OR ms.OperatorId = OperatorId)
      AND (IFNULL(MachineId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR ms.MachineId = MachineId)
      AND (IFNULL(CustomerId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR c.CustomerId = CustomerId)
    ORDER BY ms.EntryDate, ms.StartTime;
    SELECT IF(IFNULL(OperatorId, 0) = 0, 1, 0) AS FlagForColumn;
END //

DROP PROCEDURE IF EXISTS FetchEquipmentCode //
CREATE PROCEDURE FetchEquipmentCode(IN EntityId BIGINT, IN IsInActive TINYINT(1), IN SysDepartmentId CHAR(36))
BEGIN
    SELECT e.EquipmentId, e.EquipmentCode, e.EquipmentName FROM Equipment e
    WHERE e.EntityId = EntityId AND e.IsInActive = IsInActive
      AND (IFNULL(SysDepartmentId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR e.SysDepartmentId = SysDepartmentId)
    ORDER BY e.EquipmentCode;
END //

DROP PROCEDURE IF EXISTS FetchEquipmentName //
CREATE PROCEDURE FetchEquipmentName(IN EntityId BIGINT, IN IsInActive TINYINT(1), IN SysDepartmentId CHAR(36))
BEGIN
    SELECT e.EquipmentId, e.EquipmentCode, e.EquipmentName FROM Equipment e
    WHERE e.EntityId = EntityId AND e.IsInActive = IsInActive
      AND (IFNULL(SysDepartmentId, '') IN ('', '00000000-0000-0000-0000-000000000000') OR e.SysDepartmentId = SysDepartmentId)
    ORDER BY e.EquipmentName;
END //

-- Stores the breakdown entry, its photos (XML rows ImageUpload/Photo) and takes its entry number.
DROP PROCEDURE IF EXISTS InsertMaintenanceEntry //
CREATE PROCEDURE InsertMaintenanceEntry(IN EquipmentId CHAR(36), IN FromDate DATETIME, IN FromTime VARCHAR(10), IN ToDate DATETIME, IN ToTime VARCHAR(10),
    IN Reason INT, IN Details VARCHAR(1000), IN `Operator` VARCHAR(200), IN EntityID BIGINT, IN RepairingFlag INT, IN IsRepairing TINYINT(1),
    IN EntryNo VARCHAR(50), IN CreatedBy BIGINT, IN CreatedOn DATETIME, IN ModifiedBy BIGINT, IN ModifiedOn DATETIME, IN XMLUploadImage LONGTEXT)
BEGIN
    DECLARE newId BIGINT;
    DECLARE n INT DEFAULT 0;
    DECLARE k INT DEFAULT 1;
    INSERT INTO MaintenanceEntry (EntryNo, EquipmentId, FromDate, FromTime, ToDate, ToTime, ReasonID, Details, Operator, RepairingFlag, IsRepairing,
        EntityId, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (EntryNo, EquipmentId, DATE(FromDate), FromTime, DATE(ToDate), ToTime, Reason, Details, `Operator`, RepairingFlag, IsRepairing,
        EntityID, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn);
    SET newId = LAST_INSERT_ID();
    INSERT INTO EntryNumberLog (EntityId, ModuleCode, EntryNo) VALUES (EntityID, '22', IFNULL(EntryNo, ''));
    IF IFNULL(XMLUploadImage, '') <> '' THEN
        SET n = ExtractValue(XMLUploadImage, 'count(//ImageUpload)');
        WHILE k <= n DO
            INSERT INTO MaintenanceEntryImage (MaintenanceEntryId, Photo)
            VALUES (newId, ExtractValue(XMLUploadImage, CONCAT('//ImageUpload[', k, ']/Photo')));
            SET k = k + 1;
        END WHILE;
    END IF;
END //

-- Reports, charts and dashboards

DROP PROCEDURE IF EXISTS GetBreakDownDetails //
CREATE PROCEDURE GetBreakDownDetails(IN `EntityId` INT,
    IN `Parameter` INT,
    IN `PageCode` INT,
    IN `IsMonthWise` TINYINT(1),
    IN `FromDate` DATETIME,
    IN `ToDate` DATETIME)
BEGIN
    SELECT IF(IFNULL(IsMonthWise, 0) = 1, DATE_FORMAT(me.FromDate, '%b-%Y'), eq.EquipmentName) AS Name, mr.ReasonName AS Reason, COUNT(*) AS BreakDowns,
        ROUND(SUM(TIMESTAMPDIFF(MINUTE, TIMESTAMP(DATE(me.FromDate), IFNULL(me.FromTime, '00:00:00')), TIMESTAMP(DATE(IFNULL(me.ToDate, me.FromDate)), IFNULL(me.ToTime, '00:00:00')))) / 60, 2) AS Hours
    FROM MaintenanceEntry me LEFT JOIN Equipment eq ON eq.EquipmentId = me.EquipmentId LEFT JOIN ReasonMaster mr ON mr.ReasonId = me.ReasonID
    WHERE me.EntityId = EntityId AND (IFNULL(FromDate, '0001-01-01') < '1901-01-01' OR me.FromDate >= DATE(FromDate)) AND (IFNULL(ToDate, '0001-01-01') < '1901-01-01' OR me.FromDate < DATE_ADD(DATE(ToDate), INTERVAL 1 DAY))
    GROUP BY IF(IFNULL(IsMonthWise, 0) = 1, DATE_FORMAT(me.FromDate, '%b-%Y'), eq.EquipmentName), mr.ReasonName
    ORDER BY Name;
END //

-- Machines of a process

DROP PROCEDURE IF EXISTS GetEquipmentNameCodeOfProcess //
CREATE PROCEDURE GetEquipmentNameCodeOfProcess(IN ProcessId CHAR(36), IN EntityId INT, IN PlantId INT, IN IsDepartmentwise TINYINT(1))
BEGIN
    SELECT e.EquipmentId, e.EquipmentCode, e.EquipmentName, CONCAT(e.EquipmentName, ' - ', IFNULL(e.EquipmentCode, '')) AS EquipmentNameCode FROM Equipment e
    WHERE e.EntityId = EntityId AND e.IsInActive = 0 AND (IFNULL(PlantId, 0) = 0 OR e.PlantId IS NULL OR e.PlantId = PlantId)
      AND (IFNULL(IsDepartmentwise, 0) = 0 OR IFNULL(ProcessId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000'
           OR e.SysDepartmentId IN (SELECT CAST(d.SysDepartmentId AS CHAR) FROM ProcessMaster pm JOIN DepartmentMaster d ON d.DepartmentId = pm.DepartmentId WHERE pm.ProcessId = ProcessId))
    ORDER BY e.EquipmentName;
END //

DELIMITER ;
