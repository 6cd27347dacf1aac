DELIMITER //

DROP PROCEDURE IF EXISTS GetRateContractDetails //
CREATE PROCEDURE GetRateContractDetails(IN PageNumber INT,
    IN PageSize INT,
    IN InitialLoad INT,
    IN SupplierId CHAR(36),
    IN ProcessId CHAR(36),
    IN CastingName VARCHAR(200),
    IN CastingId CHAR(36),
    IN IsAll TINYINT(1),
    IN Block TINYINT(1),
    IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN PageName VARCHAR(200),
    IN BOMId INT)
BEGIN
    DECLARE lim BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0, 18446744073709551615, PageSize);
    DECLARE off BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0 OR IFNULL(PageNumber, 0) <= 1, 0, (PageNumber - 1) * PageSize);
    SELECT r.RateContractId, r.SupplierId, r.ProcessId, r.CastingId, cm.CastingName, cm.CastingCode, r.BOMId, r.Rate, r.FromDate, r.PlantId, r.PageName, r.IsBlock
    FROM RateContract r LEFT JOIN CastingMaster cm ON cm.CastingId = r.CastingId
    WHERE r.EntityId = EntityId
      AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.SupplierId = SupplierId)
      AND (IFNULL(ProcessId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.ProcessId = ProcessId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.CastingId = CastingId)
      AND (IFNULL(IsAll, 0) = 1 OR r.IsBlock = IFNULL(Block, 0))
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId) > 0)
      AND (IFNULL(PageName, '') = '' OR r.PageName = PageName)
      AND (IFNULL(BOMId, 0) = 0 OR r.BOMId = BOMId)
    ORDER BY r.FromDate DESC, r.RateContractId DESC
    LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetRateContractDetailsTotalRecords //
CREATE PROCEDURE GetRateContractDetailsTotalRecords(IN SupplierId CHAR(36),
    IN ProcessId CHAR(36),
    IN CastingName VARCHAR(200),
    IN CastingId CHAR(36),
    IN IsAll TINYINT(1),
    IN Block TINYINT(1),
    IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN PageName VARCHAR(200),
    IN BOMId INT)
BEGIN
    SELECT COUNT(*) FROM RateContract r LEFT JOIN CastingMaster cm ON cm.CastingId = r.CastingId
    WHERE r.EntityId = EntityId
      AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.SupplierId = SupplierId)
      AND (IFNULL(ProcessId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.ProcessId = ProcessId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.CastingId = CastingId)
      AND (IFNULL(IsAll, 0) = 1 OR r.IsBlock = IFNULL(Block, 0))
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId) > 0)
      AND (IFNULL(PageName, '') = '' OR r.PageName = PageName)
      AND (IFNULL(BOMId, 0) = 0 OR r.BOMId = BOMId);
END //

DROP PROCEDURE IF EXISTS GetRateContractDetailsDownload //
CREATE PROCEDURE GetRateContractDetailsDownload(IN SupplierId CHAR(36),
    IN ProcessId CHAR(36),
    IN CastingName VARCHAR(200),
    IN CastingId CHAR(36),
    IN IsAll TINYINT(1),
    IN Block TINYINT(1),
    IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN PageName VARCHAR(200),
    IN BOMId INT)
BEGIN
    SELECT r.RateContractId, r.SupplierId, r.ProcessId, r.CastingId, cm.CastingName, cm.CastingCode, r.BOMId, r.Rate, r.FromDate, r.PlantId, r.PageName, r.IsBlock
    FROM RateContract r LEFT JOIN CastingMaster cm ON cm.CastingId = r.CastingId
    WHERE r.EntityId = EntityId
      AND (IFNULL(SupplierId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.SupplierId = SupplierId)
      AND (IFNULL(ProcessId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.ProcessId = ProcessId)
      AND (IFNULL(CastingName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.CastingId = CastingId)
      AND (IFNULL(IsAll, 0) = 1 OR r.IsBlock = IFNULL(Block, 0))
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId) > 0)
      AND (IFNULL(PageName, '') = '' OR r.PageName = PageName)
      AND (IFNULL(BOMId, 0) = 0 OR r.BOMId = BOMId)
    ORDER BY r.FromDate DESC, r.RateContractId DESC;
END //

DROP PROCEDURE IF EXISTS GetPendingRateContractRegister //
CREATE PROCEDURE GetPendingRateContractRegister(IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN PageName VARCHAR(200))
BEGIN
    SELECT r.RateContractId, r.SupplierId, r.ProcessId, r.CastingId, cm.CastingName, cm.CastingCode, r.BOMId, r.Rate, r.FromDate, r.PlantId, r.PageName, r.IsBlock
    FROM RateContract r LEFT JOIN CastingMaster cm ON cm.CastingId = r.CastingId
    WHERE r.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(r.PlantId, PlantId) > 0) AND (IFNULL(PageName, '') = '' OR r.PageName = PageName) AND r.IsBlock = 0 AND r.Rate IS NULL
    ORDER BY r.RateContractId;
END //

DELIMITER ;
