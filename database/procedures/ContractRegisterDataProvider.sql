DELIMITER //

DROP PROCEDURE IF EXISTS GetContractDetails //
CREATE PROCEDURE GetContractDetails(IN CustomerId CHAR(36),
    IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN DateFrom DATETIME,
    IN DateTo DATETIME)
BEGIN
    SELECT k.ContractId, k.ContractNo, k.ContractDate, k.CustomerId, c.CustomerName, k.ValidFrom, k.ValidTo
    FROM ContractMaster k LEFT JOIN CustomerMaster c ON c.CustomerId = k.CustomerId
    WHERE k.EntityId = EntityId
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR k.CustomerId = CustomerId)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(k.PlantId, PlantId) > 0)
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR k.ContractDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR k.ContractDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
    ORDER BY k.ContractDate DESC;
    SELECT t.ContractTransId, t.ContractId, t.CastingId, cm.CastingName, cm.CastingCode, t.Rate FROM ContractTrans t LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId
    WHERE t.ContractId IN (SELECT k.ContractId FROM ContractMaster k WHERE k.EntityId = EntityId
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR k.CustomerId = CustomerId)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(k.PlantId, PlantId) > 0)
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR k.ContractDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR k.ContractDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY)))
    ORDER BY t.ContractId, t.ContractTransId;
END //

DROP PROCEDURE IF EXISTS GetContractDetailForDownload //
CREATE PROCEDURE GetContractDetailForDownload(IN CustomerId CHAR(36),
    IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN DateFrom DATETIME,
    IN DateTo DATETIME)
BEGIN
    SELECT k.ContractId, k.ContractNo, k.ContractDate, k.CustomerId, c.CustomerName, k.ValidFrom, k.ValidTo, cm.CastingName, t.Rate
    FROM ContractMaster k LEFT JOIN CustomerMaster c ON c.CustomerId = k.CustomerId JOIN ContractTrans t ON t.ContractId = k.ContractId LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId
    WHERE k.EntityId = EntityId
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR k.CustomerId = CustomerId)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(k.PlantId, PlantId) > 0)
      AND (IFNULL(DateFrom, '0001-01-01') < '1901-01-01' OR k.ContractDate >= DATE(DateFrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR k.ContractDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
    ORDER BY k.ContractDate DESC, t.ContractTransId;
END //

DROP PROCEDURE IF EXISTS GetchContractDetailsForEdit //
CREATE PROCEDURE GetchContractDetailsForEdit(IN ContractId BIGINT)
BEGIN
    SELECT k.ContractId, k.ContractNo, k.ContractDate, k.CustomerId, c.CustomerName, k.ValidFrom, k.ValidTo
    FROM ContractMaster k LEFT JOIN CustomerMaster c ON c.CustomerId = k.CustomerId
    WHERE k.ContractId = ContractId;
    SELECT t.ContractTransId, t.ContractId, t.CastingId, cm.CastingName, cm.CastingCode, t.Rate FROM ContractTrans t LEFT JOIN CastingMaster cm ON cm.CastingId = t.CastingId
    WHERE t.ContractId = ContractId ORDER BY t.ContractTransId;
END //

DELIMITER ;
