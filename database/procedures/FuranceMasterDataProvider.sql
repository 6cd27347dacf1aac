DELIMITER //

DROP PROCEDURE IF EXISTS GetDuplicateFurnace //
CREATE PROCEDURE GetDuplicateFurnace(IN FurnaceId BIGINT, IN FurnaceName VARCHAR(200), IN EntityId INT)
BEGIN
    SELECT f.FurnaceId, f.FurnaceName FROM FurnaceMaster f
    WHERE f.EntityId = EntityId AND f.FurnaceName = FurnaceName AND f.FurnaceId <> FurnaceId AND f.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS FurnaceUsed //
CREATE PROCEDURE FurnaceUsed(IN FurnaceId BIGINT)
BEGIN
    SELECT b.BatchId, b.BatchNo FROM ProductionBatch b WHERE b.FurnaceId = FurnaceId;
END //

DROP PROCEDURE IF EXISTS GetDuplicateFurnaceShortCode //
CREATE PROCEDURE GetDuplicateFurnaceShortCode(IN FurnaceId BIGINT, IN ShortCode VARCHAR(50), IN EntityId INT)
BEGIN
    SELECT f.FurnaceId, f.ShortCode FROM FurnaceMaster f
    WHERE f.EntityId = EntityId AND f.ShortCode = ShortCode AND f.FurnaceId <> FurnaceId AND f.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS SaveFurnacemaster //
CREATE PROCEDURE SaveFurnacemaster(IN FurnaceId BIGINT, IN FurnaceName VARCHAR(200), IN ShortCode VARCHAR(50), IN Capacity DECIMAL(18,3),
    IN EntityId INT, IN PlantId INT, IN UserId INT)
BEGIN
    IF FurnaceId IS NULL OR FurnaceId = 0 THEN
        INSERT INTO FurnaceMaster (FurnaceName, ShortCode, Capacity, EntityId, PlantId, CreatedBy) VALUES (FurnaceName, ShortCode, Capacity, EntityId, PlantId, UserId);
    ELSE
        UPDATE FurnaceMaster f SET f.FurnaceName = FurnaceName, f.ShortCode = ShortCode, f.Capacity = Capacity, f.PlantId = PlantId WHERE f.FurnaceId = FurnaceId;
    END IF;
END //

DROP PROCEDURE IF EXISTS DeleteFurnace //
CREATE PROCEDURE DeleteFurnace(IN FurnaceId BIGINT)
BEGIN
    UPDATE FurnaceMaster f SET f.IsDeleted = 1 WHERE f.FurnaceId = FurnaceId;
END //

DELIMITER ;
