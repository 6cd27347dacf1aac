DELIMITER //

DROP PROCEDURE IF EXISTS InsertEmployeeDetails //
CREATE PROCEDURE InsertEmployeeDetails(IN EmployeeId BIGINT, IN EmployeeName VARCHAR(200), IN CardNo VARCHAR(50), IN DepartmentId BIGINT, IN GroupId BIGINT,
    IN MobileNo VARCHAR(50), IN IsActive TINYINT(1), IN EntityId INT, IN PlantId INT, IN UserId INT)
BEGIN
    INSERT INTO EmployeeMaster (EmployeeName, CardNo, DepartmentId, GroupId, MobileNo, IsActive, EntityId, PlantId, CreatedBy)
    VALUES (EmployeeName, CardNo, NULLIF(DepartmentId, 0), NULLIF(GroupId, 0), MobileNo, IsActive, EntityId, PlantId, UserId);
END //

DROP PROCEDURE IF EXISTS UpdateEmployeeDetails //
CREATE PROCEDURE UpdateEmployeeDetails(IN EmployeeId BIGINT, IN EmployeeName VARCHAR(200), IN CardNo VARCHAR(50), IN DepartmentId BIGINT, IN GroupId BIGINT,
    IN MobileNo VARCHAR(50), IN IsActive TINYINT(1), IN EntityId INT, IN PlantId INT, IN UserId INT)
BEGIN
    UPDATE EmployeeMaster e SET e.EmployeeName = EmployeeName, e.CardNo = CardNo, e.DepartmentId = NULLIF(DepartmentId, 0), e.GroupId = NULLIF(GroupId, 0),
        e.MobileNo = MobileNo, e.IsActive = IsActive, e.PlantId = PlantId, e.UpdatedBy = UserId
    WHERE e.EmployeeId = EmployeeId;
END //

DROP PROCEDURE IF EXISTS FetchEmployeeDataSearch //
CREATE PROCEDURE FetchEmployeeDataSearch(IN SearchText VARCHAR(200), IN DepartmentId BIGINT, IN GroupId BIGINT, IN IsActive TINYINT(1), IN EntityId INT)
BEGIN
    SELECT e.EmployeeId, e.EmployeeName, e.CardNo, e.DepartmentId, d.DepartmentName, e.GroupId, g.GroupName, e.MobileNo, e.IsActive
    FROM EmployeeMaster e LEFT JOIN DepartmentMaster d ON d.DepartmentId = e.DepartmentId LEFT JOIN EmployeeGroup g ON g.GroupId = e.GroupId
    WHERE e.EntityId = EntityId AND e.IsDeleted = 0 AND e.IsActive = IsActive
      AND (SearchText IS NULL OR e.EmployeeName LIKE CONCAT('%', SearchText, '%') OR e.CardNo LIKE CONCAT('%', SearchText, '%'))
      AND (DepartmentId = 0 OR e.DepartmentId = DepartmentId) AND (GroupId = 0 OR e.GroupId = GroupId)
    ORDER BY e.EmployeeName;
END //

DROP PROCEDURE IF EXISTS FetchFilterCardNo //
CREATE PROCEDURE FetchFilterCardNo(IN CardNo VARCHAR(50), IN EmployeeId BIGINT, IN EntityId INT)
BEGIN
    SELECT e.EmployeeId, e.EmployeeName, e.CardNo FROM EmployeeMaster e
    WHERE e.EntityId = EntityId AND e.IsDeleted = 0 AND e.CardNo = CardNo AND e.EmployeeId <> EmployeeId;
END //

DROP PROCEDURE IF EXISTS FetchEmployeeDetails //
CREATE PROCEDURE FetchEmployeeDetails(IN EmployeeId BIGINT)
BEGIN
    SELECT e.EmployeeId, e.EmployeeName, e.CardNo, e.DepartmentId, e.GroupId, e.MobileNo, e.IsActive, e.PlantId FROM EmployeeMaster e WHERE e.EmployeeId = EmployeeId;
END //

DROP PROCEDURE IF EXISTS DeleteEmployeeDetails //
CREATE PROCEDURE DeleteEmployeeDetails(IN EmployeeId BIGINT, IN UserId INT)
BEGIN
    UPDATE EmployeeMaster e SET e.IsDeleted = 1, e.UpdatedBy = UserId WHERE e.EmployeeId = EmployeeId;
END //

DROP PROCEDURE IF EXISTS InsertEmployeeGroup //
CREATE PROCEDURE InsertEmployeeGroup(IN GroupName VARCHAR(200), IN EntityId INT, IN UserId INT)
BEGIN
    INSERT INTO EmployeeGroup (GroupName, EntityId, CreatedBy) VALUES (GroupName, EntityId, UserId);
END //

DROP PROCEDURE IF EXISTS UpdateEmployeeGroup //
CREATE PROCEDURE UpdateEmployeeGroup(IN GroupId BIGINT, IN GroupName VARCHAR(200))
BEGIN
    UPDATE EmployeeGroup g SET g.GroupName = GroupName WHERE g.GroupId = GroupId;
END //

DROP PROCEDURE IF EXISTS DeleteEmployeeGroup //
CREATE PROCEDURE DeleteEmployeeGroup(IN GroupId BIGINT)
BEGIN
    DELETE g FROM EmployeeGroup g WHERE g.GroupId = GroupId AND NOT EXISTS (SELECT 1 FROM EmployeeMaster e WHERE e.GroupId = GroupId AND e.IsDeleted = 0);
END //

DROP PROCEDURE IF EXISTS FetchEmployeeGroupById //
CREATE PROCEDURE FetchEmployeeGroupById(IN GroupId BIGINT)
BEGIN
    SELECT g.GroupId, g.GroupName FROM EmployeeGroup g WHERE g.GroupId = GroupId;
END //

DROP PROCEDURE IF EXISTS FetchEmployeeGroupList //
CREATE PROCEDURE FetchEmployeeGroupList(IN EntityId INT)
BEGIN
    SELECT g.GroupId, g.GroupName, (SELECT COUNT(*) FROM EmployeeMaster e WHERE e.GroupId = g.GroupId AND e.IsDeleted = 0) AS EmployeeCount
    FROM EmployeeGroup g WHERE g.EntityId = EntityId ORDER BY g.GroupName;
END //

DROP PROCEDURE IF EXISTS CheckEmployeeGroupExists //
CREATE PROCEDURE CheckEmployeeGroupExists(IN GroupId BIGINT, IN GroupName VARCHAR(200), IN EntityId INT)
BEGIN
    SELECT COUNT(*) FROM EmployeeGroup g WHERE g.EntityId = EntityId AND g.GroupName = GroupName AND g.GroupId <> GroupId;
END //

DELIMITER ;
