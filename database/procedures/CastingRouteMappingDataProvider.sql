DELIMITER //

DROP PROCEDURE IF EXISTS Fetch_CastingProcess //
CREATE PROCEDURE Fetch_CastingProcess(IN CastingId CHAR(36))
BEGIN
    SELECT r.CastingId, r.ProcessId, p.ProcessName, r.Sequence, p.IsInspection FROM CastingRouteCard r JOIN ProcessMaster p ON p.ProcessId = r.ProcessId
    WHERE r.CastingId = CastingId ORDER BY r.Sequence;
END //

DROP PROCEDURE IF EXISTS Fetch_Casting_Stock_WithProcess //
CREATE PROCEDURE Fetch_Casting_Stock_WithProcess(IN CastingId CHAR(36), IN ProcessId CHAR(36), IN PlantId INT)
BEGIN
    SELECT COALESCE(SUM(s.Qty), 0) FROM CastingStock s
    WHERE s.CastingId = CastingId AND s.ProcessId = ProcessId AND (PlantId = 0 OR s.PlantId = PlantId);
END //

DROP PROCEDURE IF EXISTS InsertRouteCard //
CREATE PROCEDURE InsertRouteCard(IN CastingId CHAR(36), IN ProcessId CHAR(36), IN Sequence INT, IN EntityId INT, IN PlantId INT, IN UserId INT)
BEGIN
    IF EXISTS (SELECT 1 FROM CastingRouteCard r WHERE r.CastingId = CastingId AND r.ProcessId = ProcessId) THEN
        SELECT 'Process already mapped to the casting.';
    ELSE
        INSERT INTO CastingRouteCard (CastingId, ProcessId, Sequence, EntityId, PlantId, CreatedBy) VALUES (CastingId, ProcessId, Sequence, EntityId, PlantId, UserId);
        SELECT 'Saved';
    END IF;
END //

DROP PROCEDURE IF EXISTS DeleteRouteCard //
CREATE PROCEDURE DeleteRouteCard(IN CastingId CHAR(36), IN ProcessId CHAR(36))
BEGIN
    IF EXISTS (SELECT 1 FROM CastingStock s WHERE s.CastingId = CastingId AND s.ProcessId = ProcessId AND s.Qty <> 0) THEN
        SELECT 'Stock exists at the process; it can not be removed.';
    ELSE
        DELETE r FROM CastingRouteCard r WHERE r.CastingId = CastingId AND r.ProcessId = ProcessId;
        SELECT 'Deleted';
    END IF;
END //

DROP PROCEDURE IF EXISTS FetchCastingDetailsForRouteCardMapping //
CREATE PROCEDURE FetchCastingDetailsForRouteCardMapping(IN EntityId INT)
BEGIN
    SELECT c.CastingId, c.CastingCode, c.CastingName, COUNT(r.ProcessId) AS ProcessCount
    FROM CastingMaster c LEFT JOIN CastingRouteCard r ON r.CastingId = c.CastingId
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0 GROUP BY c.CastingId, c.CastingCode, c.CastingName ORDER BY c.CastingCode;
END //

DELIMITER ;
