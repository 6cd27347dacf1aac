DELIMITER //

DROP PROCEDURE IF EXISTS CheckCastingPartFurtherUsed //
CREATE PROCEDURE CheckCastingPartFurtherUsed(IN PartId CHAR(36), IN CastingId CHAR(36))
BEGIN
    SELECT COUNT(*) FROM CastingComponent cc WHERE cc.PartId = PartId AND cc.CastingId <> CastingId;
END //

DROP PROCEDURE IF EXISTS GetFurnaceList //
CREATE PROCEDURE GetFurnaceList()
BEGIN
    SELECT f.FurnaceId, f.FurnaceName, f.ShortCode, f.Capacity FROM FurnaceMaster f WHERE f.IsDeleted = 0 ORDER BY f.FurnaceName;
END //

DROP PROCEDURE IF EXISTS GetFurnaceWiseLiningNo //
CREATE PROCEDURE GetFurnaceWiseLiningNo(IN FurnaceId BIGINT)
BEGIN
    SELECT l.FurnaceId, f.FurnaceName, l.LiningNo FROM FurnaceLining l JOIN FurnaceMaster f ON f.FurnaceId = l.FurnaceId
    WHERE l.FurnaceId = FurnaceId ORDER BY l.FurnaceLiningId;
END //

DROP PROCEDURE IF EXISTS GetAllMetalList //
CREATE PROCEDURE GetAllMetalList(IN EntityId BIGINT, IN AssemblyNotFetch INT)
BEGIN
    SELECT m.MetalId, m.MetalName FROM MetalMaster m
    WHERE m.EntityId = EntityId AND m.IsDeleted = 0 AND (AssemblyNotFetch = 0 OR m.IsAssembly = 0) ORDER BY m.MetalName;
END //

DELIMITER ;
