DELIMITER //

DROP PROCEDURE IF EXISTS FetchAllMetal //
CREATE PROCEDURE FetchAllMetal(IN EntityId BIGINT,
    IN MetalId INT,
    IN PlantId INT,
    IN PlantIdString VARCHAR(200),
    IN MetalName VARCHAR(200),
    IN ViewBlock TINYINT(1))
BEGIN
    SELECT m.MetalId, m.MetalName, m.MetalType, m.IsDelete FROM MetalMaster m
    WHERE m.EntityId = EntityId
      AND (IFNULL(MetalId, 0) = 0 OR m.MetalId = MetalId)
      AND (IFNULL(MetalName, '') = '' OR m.MetalName LIKE CONCAT('%', MetalName, '%'))
      AND (IFNULL(ViewBlock, 0) = 1 OR m.IsDelete = 0)
    ORDER BY m.MetalName;
END //

DELIMITER ;
