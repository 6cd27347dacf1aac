DELIMITER //

DROP PROCEDURE IF EXISTS GetUserWisePlants //
CREATE PROCEDURE GetUserWisePlants(IN UserId INT, IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT p.PlantId, p.PlantName
    FROM PlantMaster p JOIN UserPlantMapping m ON m.PlantId = p.PlantId AND m.UserId = UserId
    WHERE p.EntityId = EntityId AND p.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(p.PlantId, PlantId) > 0)
    ORDER BY p.PlantName;
END //

DROP PROCEDURE IF EXISTS IsPlantwiseuser //
CREATE PROCEDURE IsPlantwiseuser(IN PlantId VARCHAR(500), IN EntityId INT)
BEGIN
    SELECT COUNT(*) FROM PlantMaster p
    WHERE p.EntityId = EntityId AND p.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(p.PlantId, PlantId) > 0);
END //

DELIMITER ;
