DELIMITER //

DROP PROCEDURE IF EXISTS GetEmployee //
CREATE PROCEDURE GetEmployee(IN DepartmentCode VARCHAR(50), IN EntityId INT)
BEGIN
    SELECT e.EmployeeId AS OperatorID, e.EmployeeName AS OperatorName, e.EmployeeId, e.EmployeeName
    FROM EmployeeMaster e
    WHERE e.DepartmentCode = DepartmentCode AND e.EntityId = EntityId AND e.IsActive = 1 AND e.IsDeleted = 0 ORDER BY e.EmployeeName;
END //

DROP PROCEDURE IF EXISTS GetDepartmentCodeWiseEmployee__EmployeeType //
CREATE PROCEDURE GetDepartmentCodeWiseEmployee__EmployeeType(IN DepartmentCode VARCHAR(50), IN EmployeeType INT, IN EntityId BIGINT, IN ProcessId CHAR(36))
BEGIN
    SELECT e.EmployeeId AS OperatorID, e.EmployeeName AS OperatorName, e.EmployeeId, e.EmployeeName
    FROM EmployeeMaster e
    WHERE e.DepartmentCode = DepartmentCode AND e.EmployeeType = EmployeeType AND e.EntityId = EntityId
      AND (ProcessId = '00000000-0000-0000-0000-000000000000' OR e.ProcessId = ProcessId)
      AND e.IsActive = 1 AND e.IsDeleted = 0 ORDER BY e.EmployeeName;
END //

DROP PROCEDURE IF EXISTS GetContractorName //
CREATE PROCEDURE GetContractorName(IN DepartmentCode VARCHAR(50), IN EmployeeType INT, IN ProcessId CHAR(36), IN EntityId BIGINT, IN IsDepartmentwiseDataEnable TINYINT)
BEGIN
    SELECT e.EmployeeId AS OperatorID, e.EmployeeName AS OperatorName, e.EmployeeId, e.EmployeeName
    FROM EmployeeMaster e
    WHERE e.IsContractor = 1 AND e.EmployeeType = EmployeeType AND e.EntityId = EntityId
      AND (IsDepartmentwiseDataEnable = 0 OR e.DepartmentCode = DepartmentCode)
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
    SELECT s.ShiftId, s.ShiftName FROM Shift s WHERE s.EntityId = EntityId ORDER BY s.ShiftId;
END //

DELIMITER ;
