DELIMITER //

DROP PROCEDURE IF EXISTS GetFurnace //
CREATE PROCEDURE GetFurnace(IN EntityId INT)
BEGIN
    SELECT f.FurnaceId, f.FurnaceName, f.ShortCode, f.Capacity, f.PlantId, f.IsDeleted FROM FurnaceMaster f WHERE f.EntityId = EntityId ORDER BY f.FurnaceName;
END //

DROP PROCEDURE IF EXISTS GetElementDetails //
CREATE PROCEDURE GetElementDetails()
BEGIN
    SELECT e.ElementId, e.ElementName, e.Seq FROM ElementMaster e WHERE e.ElementType = 'C' ORDER BY e.Seq, e.ElementName;
END //

DROP PROCEDURE IF EXISTS GetProductionWiseMetal //
CREATE PROCEDURE GetProductionWiseMetal(IN EntityId BIGINT)
BEGIN
    SELECT DISTINCT m.MetalId, m.MetalName FROM MeltingBatch b JOIN MetalMaster m ON m.MetalId = b.MetalId WHERE b.EntityId = EntityId ORDER BY m.MetalName;
END //

DROP PROCEDURE IF EXISTS GetPlanningMetal //
CREATE PROCEDURE GetPlanningMetal(IN EntityId INT)
BEGIN
    SELECT m.MetalId, m.MetalName FROM MetalMaster m WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND m.IsAssembly = 0 ORDER BY m.MetalName;
END //

DELIMITER ;
