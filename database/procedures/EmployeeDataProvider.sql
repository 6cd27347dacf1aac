DELIMITER //

DROP PROCEDURE IF EXISTS GetEmployee //
CREATE PROCEDURE GetEmployee(IN DepartmentCode VARCHAR(50), IN EntityId INT)
BEGIN
    SELECT e.EmployeeId AS OperatorID, e.EmployeeName AS OperatorName, e.EmployeeId, e.EmployeeName
    FROM EmployeeMaster e
    WHERE CAST(e.DepartmentId AS CHAR) = DepartmentCode AND e.EntityId = EntityId AND e.IsActive = 1 AND e.IsDeleted = 0 ORDER BY e.EmployeeName;
END //

DROP PROCEDURE IF EXISTS GetDepartmentCodeWiseEmployee__EmployeeType //
CREATE PROCEDURE GetDepartmentCodeWiseEmployee__EmployeeType(IN DepartmentCode VARCHAR(50), IN EmployeeType INT, IN EntityId BIGINT, IN ProcessId CHAR(36))
BEGIN
    SELECT e.EmployeeId AS OperatorID, e.EmployeeName AS OperatorName, e.EmployeeId, e.EmployeeName
    FROM EmployeeMaster e
    WHERE CAST(e.DepartmentId AS CHAR) = DepartmentCode AND e.EmployeeType = EmployeeType AND e.EntityId = EntityId
      AND (ProcessId = '00000000-0000-0000-0000-000000000000' OR e.ProcessId = ProcessId)
      AND e.IsActive = 1 AND e.IsDeleted = 0 ORDER BY e.EmployeeName;
END //

DROP PROCEDURE IF EXISTS GetContractorName //
CREATE PROCEDURE GetContractorName(IN DepartmentCode VARCHAR(50), IN EmployeeType INT, IN ProcessId CHAR(36), IN EntityId BIGINT, IN IsDepartmentwiseDataEnable TINYINT)
BEGIN
    SELECT e.EmployeeId AS OperatorID, e.EmployeeName AS OperatorName, e.EmployeeId, e.EmployeeName
    FROM EmployeeMaster e
    WHERE e.IsContractor = 1 AND e.EmployeeType = EmployeeType AND e.EntityId = EntityId
      AND (IsDepartmentwiseDataEnable = 0 OR CAST(e.DepartmentId AS CHAR) = DepartmentCode)
      AND (ProcessId = '00000000-0000-0000-0000-000000000000' OR e.ProcessId = ProcessId)
      AND e.IsActive = 1 AND e.IsDeleted = 0 ORDER BY e.EmployeeName;
END //

DROP PROCEDURE IF EXISTS GetAllEmpoyeeNameCode //
CREATE PROCEDURE GetAllEmpoyeeNameCode()
BEGIN
    SELECT e.EmployeeId AS OperatorID, CONCAT(e.EmployeeName, IF(IFNULL(e.EmployeeCode, '') = '', '', CONCAT(' (', e.EmployeeCode, ')'))) AS OperatorName,
           e.EmployeeId, e.EmployeeName
    FROM EmployeeMaster e WHERE e.IsActive = 1 AND e.IsDeleted = 0 ORDER BY e.EmployeeName;
END //

DROP PROCEDURE IF EXISTS FetchShift_ShiftType //
CREATE PROCEDURE FetchShift_ShiftType(IN EntityId INT)
BEGIN
    SELECT s.ShiftId, s.ShiftName FROM ShiftMaster s WHERE s.EntityId = EntityId AND s.IsDeleted = 0 ORDER BY s.ShiftId;
END //

DROP PROCEDURE IF EXISTS FetchEmployeeShiftDetails //
CREATE PROCEDURE FetchEmployeeShiftDetails(IN ShiftType INT, IN ShiftTypeNew INT, IN EntityId INT)
BEGIN
    SELECT s.ShiftId, s.ShiftType, s.ShiftName FROM ShiftMaster s
    WHERE s.EntityId = EntityId AND s.IsDeleted = 0 AND s.ShiftType IN (ShiftType, ShiftTypeNew);
END //

DROP PROCEDURE IF EXISTS CheckShortCodeEmployeeShift //
CREATE PROCEDURE CheckShortCodeEmployeeShift(IN ShiftType INT, IN ShiftId INT, IN EntityId INT, IN ShortCode VARCHAR(50))
BEGIN
    SELECT IF(EXISTS (SELECT 1 FROM ShiftMaster s WHERE s.EntityId = EntityId AND s.IsDeleted = 0 AND s.ShiftType = ShiftType
        AND s.ShortCode = ShortCode AND s.ShiftId <> ShiftId), 1, 0);
END //

DROP PROCEDURE IF EXISTS InsertEmployeeShiftDetails //
CREATE PROCEDURE InsertEmployeeShiftDetails(IN ShiftName VARCHAR(100), IN StartTime DATETIME, IN EndTime DATETIME, IN ShortCode VARCHAR(50),
    IN EntityId INT, IN Isdelete INT, IN ShiftType INT, IN Capacity INT, IN ProcessDetail TEXT)
BEGIN
    DECLARE vId INT;
    DECLARE i INT DEFAULT 1;
    DECLARE n INT DEFAULT COALESCE(ExtractValue(ProcessDetail, 'count(/ProcessDetail/Item)'), 0);
    INSERT INTO ShiftMaster (ShiftName, StartTime, EndTime, ShortCode, ShiftType, Capacity, EntityId, IsDeleted)
    VALUES (ShiftName, StartTime, EndTime, ShortCode, ShiftType, Capacity, EntityId, Isdelete <> 0);
    SET vId = LAST_INSERT_ID();
    WHILE i <= n DO
        INSERT IGNORE INTO ShiftProcess (ShiftId, ProcessId) VALUES (vId, ExtractValue(ProcessDetail, CONCAT('/ProcessDetail/Item[', i, ']')));
        SET i = i + 1;
    END WHILE;
END //

-- Reports, charts and dashboards

DROP PROCEDURE IF EXISTS GetContractor //
CREATE PROCEDURE GetContractor()
BEGIN
    SELECT e.EmployeeId AS OperatorID, e.EmployeeName AS OperatorName, e.IsDeleted, IF(IFNULL(e.IsContractor, 0) = 1, 2, 1) AS OperatorType, IF(IFNULL(e.IsContractor, 0) = 1, 'Contractor', 'Employee') AS OperatorTypeName FROM EmployeeMaster e WHERE IFNULL(e.IsDeleted, 0) = 0 ORDER BY e.EmployeeName;
END //

DELIMITER ;
