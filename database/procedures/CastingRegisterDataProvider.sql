-- Casting register: castings of the metal and sand kinds (sand: the metal's type is 'Sand'); _ALL forms include blocked castings.
DELIMITER //

DROP PROCEDURE IF EXISTS SearchingCastingRegister_ALL //
CREATE PROCEDURE SearchingCastingRegister_ALL(IN CastingId CHAR(36), IN CastingCode VARCHAR(100), IN CastingName VARCHAR(200), IN CustomerId CHAR(36), IN MetalId INT, IN EntityId INT, IN PlantId VARCHAR(200), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0, 18446744073709551615, PageSize);
    DECLARE off BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0 OR IFNULL(PageNumber, 0) <= 1, 0, (PageNumber - 1) * PageSize);
    SELECT c.CastingId, c.CastingCode, c.CastingName, c.OtherName, c.MetalId, m.MetalName, c.CustomerId, cu.CustomerName, c.PatternId, pm.PatternCode, c.DrawingNo, c.GrossWeight, c.NetWeight, c.Specification, c.Grade, c.IsActive, c.PlantId
    FROM CastingMaster c LEFT JOIN MetalMaster m ON m.MetalId = c.MetalId LEFT JOIN CustomerMaster cu ON cu.CustomerId = c.CustomerId LEFT JOIN PatternMaster pm ON pm.PatternId = c.PatternId
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId)
      AND (IFNULL(CastingCode, '') = '' OR c.CastingCode LIKE CONCAT('%', CastingCode, '%'))
      AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
      AND (IFNULL(MetalId, 0) = 0 OR c.MetalId = MetalId)
      AND (IFNULL(PlantId, '') = '' OR c.PlantId IS NULL OR FIND_IN_SET(c.PlantId, PlantId) > 0)
      AND IFNULL(m.MetalType, '') <> 'Sand'
    ORDER BY c.CastingCode
    LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetTotalCastingRecords_ALL //
CREATE PROCEDURE GetTotalCastingRecords_ALL(IN CastingId CHAR(36), IN CastingCode VARCHAR(100), IN CastingName VARCHAR(200), IN CustomerId CHAR(36), IN MetalId INT, IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT COUNT(*)
    FROM CastingMaster c LEFT JOIN MetalMaster m ON m.MetalId = c.MetalId
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId)
      AND (IFNULL(CastingCode, '') = '' OR c.CastingCode LIKE CONCAT('%', CastingCode, '%'))
      AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
      AND (IFNULL(MetalId, 0) = 0 OR c.MetalId = MetalId)
      AND (IFNULL(PlantId, '') = '' OR c.PlantId IS NULL OR FIND_IN_SET(c.PlantId, PlantId) > 0)
      AND IFNULL(m.MetalType, '') <> 'Sand';
END //

DROP PROCEDURE IF EXISTS GetSearchingCastingRegister //
CREATE PROCEDURE GetSearchingCastingRegister(IN CastingId CHAR(36), IN CastingCode VARCHAR(100), IN CastingName VARCHAR(200), IN CustomerId CHAR(36), IN MetalId INT, IN EntityId INT, IN PlantId VARCHAR(200), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0, 18446744073709551615, PageSize);
    DECLARE off BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0 OR IFNULL(PageNumber, 0) <= 1, 0, (PageNumber - 1) * PageSize);
    SELECT c.CastingId, c.CastingCode, c.CastingName, c.OtherName, c.MetalId, m.MetalName, c.CustomerId, cu.CustomerName, c.PatternId, pm.PatternCode, c.DrawingNo, c.GrossWeight, c.NetWeight, c.Specification, c.Grade, c.IsActive, c.PlantId
    FROM CastingMaster c LEFT JOIN MetalMaster m ON m.MetalId = c.MetalId LEFT JOIN CustomerMaster cu ON cu.CustomerId = c.CustomerId LEFT JOIN PatternMaster pm ON pm.PatternId = c.PatternId
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId)
      AND (IFNULL(CastingCode, '') = '' OR c.CastingCode LIKE CONCAT('%', CastingCode, '%'))
      AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
      AND (IFNULL(MetalId, 0) = 0 OR c.MetalId = MetalId)
      AND (IFNULL(PlantId, '') = '' OR c.PlantId IS NULL OR FIND_IN_SET(c.PlantId, PlantId) > 0)
      AND c.IsActive = 1
      AND IFNULL(m.MetalType, '') <> 'Sand'
    ORDER BY c.CastingCode
    LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetTotalCastingRecords //
CREATE PROCEDURE GetTotalCastingRecords(IN CastingId CHAR(36), IN CastingCode VARCHAR(100), IN CastingName VARCHAR(200), IN CustomerId CHAR(36), IN MetalId INT, IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT COUNT(*)
    FROM CastingMaster c LEFT JOIN MetalMaster m ON m.MetalId = c.MetalId
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId)
      AND (IFNULL(CastingCode, '') = '' OR c.CastingCode LIKE CONCAT('%', CastingCode, '%'))
      AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
      AND (IFNULL(MetalId, 0) = 0 OR c.MetalId = MetalId)
      AND (IFNULL(PlantId, '') = '' OR c.PlantId IS NULL OR FIND_IN_SET(c.PlantId, PlantId) > 0)
      AND c.IsActive = 1
      AND IFNULL(m.MetalType, '') <> 'Sand';
END //

DROP PROCEDURE IF EXISTS SearchingCastingRegisterSand //
CREATE PROCEDURE SearchingCastingRegisterSand(IN CastingId CHAR(36), IN CastingCode VARCHAR(100), IN CastingName VARCHAR(200), IN CustomerId CHAR(36), IN MetalId INT, IN EntityId INT, IN PlantId VARCHAR(200), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0, 18446744073709551615, PageSize);
    DECLARE off BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0 OR IFNULL(PageNumber, 0) <= 1, 0, (PageNumber - 1) * PageSize);
    SELECT c.CastingId, c.CastingCode, c.CastingName, c.OtherName, c.MetalId, m.MetalName, c.CustomerId, cu.CustomerName, c.PatternId, pm.PatternCode, c.DrawingNo, c.GrossWeight, c.NetWeight, c.Specification, c.Grade, c.IsActive, c.PlantId
    FROM CastingMaster c LEFT JOIN MetalMaster m ON m.MetalId = c.MetalId LEFT JOIN CustomerMaster cu ON cu.CustomerId = c.CustomerId LEFT JOIN PatternMaster pm ON pm.PatternId = c.PatternId
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId)
      AND (IFNULL(CastingCode, '') = '' OR c.CastingCode LIKE CONCAT('%', CastingCode, '%'))
      AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
      AND (IFNULL(MetalId, 0) = 0 OR c.MetalId = MetalId)
      AND (IFNULL(PlantId, '') = '' OR c.PlantId IS NULL OR FIND_IN_SET(c.PlantId, PlantId) > 0)
      AND c.IsActive = 1
      AND IFNULL(m.MetalType, '') = 'Sand'
    ORDER BY c.CastingCode
    LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetTotalCastingRecordsSand //
CREATE PROCEDURE GetTotalCastingRecordsSand(IN CastingId CHAR(36), IN CastingCode VARCHAR(100), IN CastingName VARCHAR(200), IN CustomerId CHAR(36), IN MetalId INT, IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT COUNT(*)
    FROM CastingMaster c LEFT JOIN MetalMaster m ON m.MetalId = c.MetalId
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId)
      AND (IFNULL(CastingCode, '') = '' OR c.CastingCode LIKE CONCAT('%', CastingCode, '%'))
      AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
      AND (IFNULL(MetalId, 0) = 0 OR c.MetalId = MetalId)
      AND (IFNULL(PlantId, '') = '' OR c.PlantId IS NULL OR FIND_IN_SET(c.PlantId, PlantId) > 0)
      AND c.IsActive = 1
      AND IFNULL(m.MetalType, '') = 'Sand';
END //

DROP PROCEDURE IF EXISTS GetCastingDetailExcel //
CREATE PROCEDURE GetCastingDetailExcel(IN CastingId CHAR(36), IN CastingCode VARCHAR(100), IN CastingName VARCHAR(200), IN CustomerId CHAR(36), IN MetalId INT, IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT c.CastingId, c.CastingCode, c.CastingName, c.OtherName, c.MetalId, m.MetalName, c.CustomerId, cu.CustomerName, c.PatternId, pm.PatternCode, c.DrawingNo, c.GrossWeight, c.NetWeight, c.Specification, c.Grade, c.IsActive, c.PlantId
    FROM CastingMaster c LEFT JOIN MetalMaster m ON m.MetalId = c.MetalId LEFT JOIN CustomerMaster cu ON cu.CustomerId = c.CustomerId LEFT JOIN PatternMaster pm ON pm.PatternId = c.PatternId
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId)
      AND (IFNULL(CastingCode, '') = '' OR c.CastingCode LIKE CONCAT('%', CastingCode, '%'))
      AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
      AND (IFNULL(MetalId, 0) = 0 OR c.MetalId = MetalId)
      AND (IFNULL(PlantId, '') = '' OR c.PlantId IS NULL OR FIND_IN_SET(c.PlantId, PlantId) > 0)
    ORDER BY c.CastingCode;
END //

DROP PROCEDURE IF EXISTS GetCastingDetailWithCore //
CREATE PROCEDURE GetCastingDetailWithCore(IN CastingId CHAR(36), IN CastingCode VARCHAR(100), IN CastingName VARCHAR(200), IN CustomerId CHAR(36), IN MetalId INT, IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT c.CastingId, c.CastingCode, c.CastingName, c.OtherName, c.MetalId, m.MetalName, c.CustomerId, cu.CustomerName, c.PatternId, pm.PatternCode, c.DrawingNo, c.GrossWeight, c.NetWeight, c.Specification, c.Grade, c.IsActive, c.PlantId, cs.CoreId, cs.CoreName, cs.Qty AS CoreQty
    FROM CastingMaster c LEFT JOIN MetalMaster m ON m.MetalId = c.MetalId LEFT JOIN CustomerMaster cu ON cu.CustomerId = c.CustomerId LEFT JOIN PatternMaster pm ON pm.PatternId = c.PatternId
    LEFT JOIN CoreStock cs ON cs.CastingId = c.CastingId
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0
      AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CastingId = CastingId)
      AND (IFNULL(CastingCode, '') = '' OR c.CastingCode LIKE CONCAT('%', CastingCode, '%'))
      AND (IFNULL(CastingName, '') = '' OR c.CastingName LIKE CONCAT('%', CastingName, '%'))
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
      AND (IFNULL(MetalId, 0) = 0 OR c.MetalId = MetalId)
      AND (IFNULL(PlantId, '') = '' OR c.PlantId IS NULL OR FIND_IN_SET(c.PlantId, PlantId) > 0)
    ORDER BY c.CastingCode, cs.CoreName;
END //

DROP PROCEDURE IF EXISTS SelectCastingMetalDetailsByCastingID //
CREATE PROCEDURE SelectCastingMetalDetailsByCastingID(IN CastingId CHAR(36))
BEGIN
    SELECT cm.CastingId, cm.MetalId, m.MetalName, cm.Yield FROM CastingMetalMapping cm JOIN MetalMaster m ON m.MetalId = cm.MetalId
    WHERE cm.CastingId = CastingId ORDER BY m.MetalName;
END //

DROP PROCEDURE IF EXISTS GetPartsDetailsForReports //
CREATE PROCEDURE GetPartsDetailsForReports(IN CastingId CHAR(36), IN EntityId INT)
BEGIN
    SELECT c.CastingCode, c.CastingName, p.CastingId AS PartId, p.CastingCode AS PartCode, p.CastingName AS PartName, cc.Quantity, p.NetWeight
    FROM CastingComponent cc JOIN CastingMaster c ON c.CastingId = cc.CastingId JOIN CastingMaster p ON p.CastingId = cc.PartId
    WHERE c.EntityId = EntityId AND (IFNULL(CastingId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR cc.CastingId = CastingId)
    ORDER BY c.CastingCode, p.CastingCode;
END //

DROP PROCEDURE IF EXISTS GetCastingRemark //
CREATE PROCEDURE GetCastingRemark(IN CastingId CHAR(36))
BEGIN
    SELECT c.CastingId, c.CastingCode, c.Remarks AS Remark FROM CastingMaster c WHERE c.CastingId = CastingId;
END //

DROP PROCEDURE IF EXISTS Fetch_CastingCode_From_PatternID //
CREATE PROCEDURE Fetch_CastingCode_From_PatternID(IN PatternId CHAR(36), IN EntityId INT)
BEGIN
    SELECT c.CastingId, c.CastingCode, c.CastingName FROM CastingMaster c
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0
      AND (c.PatternId = PatternId OR c.CastingId IN (SELECT pm.CastingId FROM PatternMaster pm WHERE pm.PatternId = PatternId))
    ORDER BY c.CastingCode;
END //

DROP PROCEDURE IF EXISTS Delete_From_CastingMaster //
CREATE PROCEDURE Delete_From_CastingMaster(IN CastingId CHAR(36), IN UserId INT)
BEGIN
    UPDATE CastingMaster c SET c.IsActive = 0, c.UpdatedBy = UserId, c.UpdatedOn = NOW() WHERE c.CastingId = CastingId;
END //

DROP PROCEDURE IF EXISTS UnBlock_From_CastingMaster //
CREATE PROCEDURE UnBlock_From_CastingMaster(IN CastingId CHAR(36), IN UserId INT)
BEGIN
    UPDATE CastingMaster c SET c.IsActive = 1, c.UpdatedBy = UserId, c.UpdatedOn = NOW() WHERE c.CastingId = CastingId;
END //

DELIMITER ;
