DELIMITER //

DROP PROCEDURE IF EXISTS CoreRegisterGetCoreDetails //
CREATE PROCEDURE CoreRegisterGetCoreDetails(IN EntityId INT, IN PlantId VARCHAR(500), IN CoreName VARCHAR(200), IN CoreBoxName VARCHAR(200),
    IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT c.CoreId, c.CoreName, c.CoreCode, cb.CoreBoxId, cb.CoreBoxName, cb.Cavity, cb.ApxWt, c.NoOfCorePerCasting, c.CoreWeight,
        cm.CastingName, cm.CastingCode, pm.PatternCode, st.SandTypeName, c.ImagePath
    FROM CoreMaster c
    LEFT JOIN CoreBoxMaster cb ON cb.CoreId = c.CoreId AND cb.IsDeleted = 0
    LEFT JOIN CastingMaster cm ON cm.CastingId = c.CastingId
    LEFT JOIN PatternMaster pm ON pm.PatternId = c.PatternId
    LEFT JOIN SandTypeMaster st ON st.SandTypeId = c.SandTypeId
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(c.PlantId, PlantId))
      AND (IFNULL(CoreName, '') = '' OR c.CoreName = CoreName) AND (IFNULL(CoreBoxName, '') = '' OR cb.CoreBoxName = CoreBoxName)
    ORDER BY c.CoreName, cb.CoreBoxName
    LIMIT ofs, lim;
END //

DROP PROCEDURE IF EXISTS CoreRegisterGetTotalCoreDetails //
CREATE PROCEDURE CoreRegisterGetTotalCoreDetails(IN EntityId INT, IN PlantId VARCHAR(500), IN CoreName VARCHAR(200), IN CoreBoxName VARCHAR(200))
BEGIN
    SELECT COUNT(*) AS TotalRecords
    FROM CoreMaster c LEFT JOIN CoreBoxMaster cb ON cb.CoreId = c.CoreId AND cb.IsDeleted = 0
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(c.PlantId, PlantId))
      AND (IFNULL(CoreName, '') = '' OR c.CoreName = CoreName) AND (IFNULL(CoreBoxName, '') = '' OR cb.CoreBoxName = CoreBoxName);
END //

DROP PROCEDURE IF EXISTS CoreRegisterGetCoreDetailForDownload //
CREATE PROCEDURE CoreRegisterGetCoreDetailForDownload(IN EntityId INT, IN PlantId VARCHAR(500), IN CoreName VARCHAR(200), IN CoreBoxName VARCHAR(200))
BEGIN
    CALL CoreRegisterGetCoreDetails(EntityId, PlantId, CoreName, CoreBoxName, 0, 0);
END //

DROP PROCEDURE IF EXISTS CoreRegisterGetImage //
CREATE PROCEDURE CoreRegisterGetImage(IN CoreId CHAR(36))
BEGIN
    SELECT c.CoreId, c.CoreName, c.ImagePath FROM CoreMaster c WHERE c.CoreId = CoreId;
END //

DROP PROCEDURE IF EXISTS CoreRegisterGetCoreBoxName //
CREATE PROCEDURE CoreRegisterGetCoreBoxName(IN EntityId INT, IN CoreId CHAR(36))
BEGIN
    SELECT cb.CoreBoxId, cb.CoreBoxName FROM CoreBoxMaster cb
    WHERE cb.EntityId = EntityId AND cb.IsDeleted = 0 AND (CoreId IS NULL OR cb.CoreId = CoreId)
    ORDER BY cb.CoreBoxName;
END //

DROP PROCEDURE IF EXISTS CoreRegisterGetCoreName //
CREATE PROCEDURE CoreRegisterGetCoreName(IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT c.CoreId, c.CoreName FROM CoreMaster c
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0 AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(c.PlantId, PlantId))
    ORDER BY c.CoreName;
END //

DELIMITER ;
