DELIMITER //

-- One page of the rework register (rework entries of the process-perform register).
DROP PROCEDURE IF EXISTS GetDataMsRework //
CREATE PROCEDURE GetDataMsRework(IN PageNumber INT, IN PageSize INT, IN EntityId INT, IN PlantId VARCHAR(500), IN DateFrom DATETIME,
    IN DateTo DATETIME, IN CastingId CHAR(36), IN ProcessId CHAR(36), IN HeatCode VARCHAR(50), IN IsRework TINYINT(1))
BEGIN
    CALL GetProcessPerformDetail(PageNumber, PageSize, EntityId, PlantId, DateFrom, DateTo, CastingId, ProcessId, HeatCode, 1);
END //

-- The heat codes of the register's entries.
DROP PROCEDURE IF EXISTS GetProcessPerformHeatCode //
CREATE PROCEDURE GetProcessPerformHeatCode(IN EntityId INT, IN PlantId VARCHAR(500), IN DateFrom DATETIME, IN DateTo DATETIME,
    IN CastingId CHAR(36), IN ProcessId CHAR(36), IN HeatCode VARCHAR(50), IN IsRework TINYINT(1))
BEGIN
    CALL FilterProcessPerform(EntityId, PlantId, DateFrom, DateTo, CastingId, ProcessId, HeatCode, IsRework);
    SELECT DISTINCT v.HeatCode FROM tmpProcessPerform t JOIN vwProcessPerform v ON v.MSProcessPerformID = t.MSProcessPerformID
    WHERE IFNULL(v.HeatCode, '') <> '' ORDER BY v.HeatCode;
END //

DELIMITER ;
