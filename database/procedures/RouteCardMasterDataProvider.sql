DELIMITER //

DROP PROCEDURE IF EXISTS FetchProcessForRoute //
CREATE PROCEDURE FetchProcessForRoute()
BEGIN
    SELECT p.ProcessId, p.ProcessName, p.Sequence, p.IsInspection FROM ProcessMaster p WHERE p.IsDeleted = 0 AND p.ParentProcessId IS NULL ORDER BY p.Sequence;
END //

DROP PROCEDURE IF EXISTS InsertRouteMaster //
CREATE PROCEDURE InsertRouteMaster(IN ProcessId CHAR(36), IN ProcessName VARCHAR(200), IN Title VARCHAR(200), IN Sequence INT, IN IsDefault TINYINT(1),
    IN IsInspection TINYINT(1), IN EntityId INT, IN UserId INT)
BEGIN
    INSERT INTO ProcessMaster (ProcessId, ProcessName, Title, Sequence, IsDefault, IsInspection, EntityId, CreatedBy)
    VALUES (IF(ProcessId IS NULL OR ProcessId = '00000000-0000-0000-0000-000000000000', UUID(), ProcessId), ProcessName, Title, Sequence, IsDefault, IsInspection, EntityId, UserId);
END //

DROP PROCEDURE IF EXISTS UpdateRouteMaster //
CREATE PROCEDURE UpdateRouteMaster(IN ProcessId CHAR(36), IN ProcessName VARCHAR(200), IN Title VARCHAR(200), IN Sequence INT, IN IsDefault TINYINT(1),
    IN IsInspection TINYINT(1), IN EntityId INT, IN UserId INT)
BEGIN
    UPDATE ProcessMaster p SET p.ProcessName = ProcessName, p.Title = Title, p.Sequence = Sequence, p.IsDefault = IsDefault, p.IsInspection = IsInspection
    WHERE p.ProcessId = ProcessId;
END //

DROP PROCEDURE IF EXISTS FetchRouteProcess //
CREATE PROCEDURE FetchRouteProcess(IN EntityId INT)
BEGIN
    SELECT p.ProcessId, p.ProcessName, p.Title, p.Sequence, p.IsDefault, p.IsInspection FROM ProcessMaster p
    WHERE p.EntityId = EntityId AND p.IsDeleted = 0 ORDER BY p.Sequence, p.ProcessName;
END //

DROP PROCEDURE IF EXISTS DeleteRouteProcess //
CREATE PROCEDURE DeleteRouteProcess(IN ProcessId CHAR(36), IN UserId INT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM CastingRouteCard r WHERE r.ProcessId = ProcessId) THEN
        UPDATE ProcessMaster p SET p.IsDeleted = 1 WHERE p.ProcessId = ProcessId;
    END IF;
    SELECT r.CastingId, c.CastingCode FROM CastingRouteCard r JOIN CastingMaster c ON c.CastingId = r.CastingId WHERE r.ProcessId = ProcessId;
END //

DROP PROCEDURE IF EXISTS FetchProcessUsingId //
CREATE PROCEDURE FetchProcessUsingId(IN ProcessId CHAR(36))
BEGIN
    SELECT p.ProcessId, p.ProcessName, p.Title, p.Sequence, p.IsDefault, p.IsInspection FROM ProcessMaster p WHERE p.ProcessId = ProcessId;
END //

DROP PROCEDURE IF EXISTS FetchRouteTitle //
CREATE PROCEDURE FetchRouteTitle(IN EntityId INT)
BEGIN
    SELECT DISTINCT p.Title FROM ProcessMaster p WHERE p.EntityId = EntityId AND p.Title IS NOT NULL AND p.Title <> '' ORDER BY p.Title;
END //

DROP PROCEDURE IF EXISTS ChkDefaultValue //
CREATE PROCEDURE ChkDefaultValue(IN ProcessId CHAR(36), IN EntityId INT)
BEGIN
    SELECT COUNT(*) FROM ProcessMaster p WHERE p.EntityId = EntityId AND p.IsDefault = 1 AND p.IsDeleted = 0 AND p.ProcessId <> ProcessId;
END //

DROP PROCEDURE IF EXISTS FetchDefaultProcess //
CREATE PROCEDURE FetchDefaultProcess()
BEGIN
    SELECT p.ProcessId, p.ProcessName, p.Sequence FROM ProcessMaster p WHERE p.IsDefault = 1 AND p.IsDeleted = 0 ORDER BY p.Sequence;
END //

DELIMITER ;
