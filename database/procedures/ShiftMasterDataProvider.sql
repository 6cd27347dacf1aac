DELIMITER //

DROP PROCEDURE IF EXISTS FetchShift //
CREATE PROCEDURE FetchShift(IN ShiftType INT, IN EntityId INT)
BEGIN
    SELECT s.ShiftId, s.ShiftName, s.StartTime, s.EndTime, s.ShortCode, s.ShiftType, s.Capacity FROM ShiftMaster s
    WHERE s.EntityId = EntityId AND s.IsDeleted = 0 AND (ShiftType = 0 OR s.ShiftType = ShiftType) ORDER BY s.StartTime;
END //

DROP PROCEDURE IF EXISTS SaveShiftDetails //
CREATE PROCEDURE SaveShiftDetails(IN ShiftId INT, IN ShiftName VARCHAR(100), IN StartTime DATETIME, IN EndTime DATETIME, IN ShortCode VARCHAR(50),
    IN ShiftType INT, IN Capacity INT, IN ProcessIds TEXT, IN EntityId INT, IN UserId INT)
BEGIN
    DECLARE vId INT DEFAULT ShiftId;
    DECLARE i INT DEFAULT 1;
    DECLARE n INT DEFAULT ExtractValue(ProcessIds, 'count(/rows/row)');
    IF vId IS NULL OR vId = 0 THEN
        INSERT INTO ShiftMaster (ShiftName, StartTime, EndTime, ShortCode, ShiftType, Capacity, EntityId, CreatedBy)
        VALUES (ShiftName, StartTime, EndTime, ShortCode, ShiftType, Capacity, EntityId, UserId);
        SET vId = LAST_INSERT_ID();
    ELSE
        UPDATE ShiftMaster s SET s.ShiftName = ShiftName, s.StartTime = StartTime, s.EndTime = EndTime, s.ShortCode = ShortCode,
            s.ShiftType = ShiftType, s.Capacity = Capacity WHERE s.ShiftId = vId;
        DELETE sp FROM ShiftProcess sp WHERE sp.ShiftId = vId;
    END IF;
    WHILE i <= n DO
        INSERT IGNORE INTO ShiftProcess (ShiftId, ProcessId) VALUES (vId, ExtractValue(ProcessIds, CONCAT('/rows/row[', i, ']/Item')));
        SET i = i + 1;
    END WHILE;
END //

DROP PROCEDURE IF EXISTS ShiftProcess //
CREATE PROCEDURE ShiftProcess(IN ShiftId INT)
BEGIN
    SELECT sp.ShiftId, sp.ProcessId, p.ProcessName FROM ShiftProcess sp JOIN ProcessMaster p ON p.ProcessId = sp.ProcessId
    WHERE sp.ShiftId = ShiftId ORDER BY p.Sequence;
END //

DROP PROCEDURE IF EXISTS DeleteShift //
CREATE PROCEDURE DeleteShift(IN ShiftId INT, IN UserId INT)
BEGIN
    UPDATE ShiftMaster s SET s.IsDeleted = 1 WHERE s.ShiftId = ShiftId;
END //

DROP PROCEDURE IF EXISTS ProcessNameForShiftPlanning //
CREATE PROCEDURE ProcessNameForShiftPlanning()
BEGIN
    SELECT p.ProcessId, p.ProcessName FROM ProcessMaster p WHERE p.IsDeleted = 0 AND p.ParentProcessId IS NULL ORDER BY p.Sequence;
END //

DROP PROCEDURE IF EXISTS CheckShiftShortCode //
CREATE PROCEDURE CheckShiftShortCode(IN ShiftId INT, IN ShiftType INT, IN ShortCode VARCHAR(50), IN EntityId INT)
BEGIN
    SELECT COUNT(*) FROM ShiftMaster s
    WHERE s.EntityId = EntityId AND s.IsDeleted = 0 AND s.ShiftType = ShiftType AND s.ShortCode = ShortCode AND s.ShiftId <> ShiftId;
END //

DROP PROCEDURE IF EXISTS GetShiftList //
CREATE PROCEDURE GetShiftList(IN EntityId BIGINT)
BEGIN
    SELECT s.ShiftId, s.ShiftName, s.ShortCode, s.StartTime, s.EndTime, s.ShiftType FROM ShiftMaster s
    WHERE s.EntityId = EntityId AND s.IsDeleted = 0 ORDER BY s.StartTime;
END //

DELIMITER ;
