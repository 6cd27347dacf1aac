-- M8: the metal lookup of the pouring entry (GetMetalWiseCharge comes with the metal masters).
DELIMITER //

DROP PROCEDURE IF EXISTS GetMetalGradeFromMetalId //
CREATE PROCEDURE GetMetalGradeFromMetalId(IN MetalId BIGINT, IN EntityId BIGINT)
BEGIN
    SELECT m.MetalId, m.MetalName FROM MetalMaster m WHERE m.MetalId = MetalId AND m.EntityId = EntityId;
END //

DELIMITER ;
