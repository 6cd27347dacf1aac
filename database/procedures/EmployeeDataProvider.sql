DELIMITER //

DROP PROCEDURE IF EXISTS FetchShift_ShiftType //
CREATE PROCEDURE FetchShift_ShiftType(IN EntityId INT)
BEGIN
    SELECT s.ShiftId, s.ShiftName FROM Shift s WHERE s.EntityId = EntityId ORDER BY s.ShiftId;
END //

DELIMITER ;
