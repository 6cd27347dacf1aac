DELIMITER //

DROP PROCEDURE IF EXISTS CoreConsumptionGetItemNameItemCode //
CREATE PROCEDURE CoreConsumptionGetItemNameItemCode(IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT DISTINCT i.PurchaseItemID, i.ItemName, i.ItemCode
    FROM CoreMaterialConsumption cc JOIN PurchaseItemMaster i ON i.PurchaseItemID = cc.PurchaseItemId
    WHERE cc.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cc.PlantId, PlantId))
    ORDER BY i.ItemName;
END //

DROP PROCEDURE IF EXISTS CoreConsumptionGetPatternCode //
CREATE PROCEDURE CoreConsumptionGetPatternCode(IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT DISTINCT pm.PatternId, pm.PatternCode
    FROM CoreMaterialConsumption cc
    JOIN CoreProductionTrans t ON t.CoreProductionId = cc.CoreProductionId
    JOIN CoreMaster c ON c.CoreId = t.CoreMasterId
    JOIN PatternMaster pm ON pm.PatternId = c.PatternId
    WHERE cc.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cc.PlantId, PlantId))
    ORDER BY pm.PatternCode;
END //

DROP PROCEDURE IF EXISTS CoreConsumptionGetData //
CREATE PROCEDURE CoreConsumptionGetData(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN PurchaseItemId CHAR(36), IN PatternId CHAR(36), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE lim BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE ofs BIGINT DEFAULT IF(PageSize > 0, (GREATEST(PageNumber, 1) - 1) * PageSize, 0);
    SELECT m.EntryNo, DATE_FORMAT(m.CoreDate, '%d-%m-%Y') AS CoreDate, c.CoreName, pm.PatternCode, i.ItemCode, i.ItemName,
        cc.Qty AS ConsumedQty, IF(cc.IsReturn = 1, 'Return', 'New') AS SandType
    FROM CoreMaterialConsumption cc
    JOIN CoreProductionMaster m ON m.CoreProductionMasterId = cc.CoreProductionMasterId AND m.IsDeleted = 0
    LEFT JOIN CoreProductionTrans t ON t.CoreProductionId = cc.CoreProductionId
    LEFT JOIN CoreMaster c ON c.CoreId = t.CoreMasterId
    LEFT JOIN PatternMaster pm ON pm.PatternId = c.PatternId
    LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemID = cc.PurchaseItemId
    WHERE cc.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cc.PlantId, PlantId))
      AND (FromDate IS NULL OR m.CoreDate >= DATE(FromDate)) AND (ToDate IS NULL OR m.CoreDate <= DATE(ToDate))
      AND (PurchaseItemId IS NULL OR cc.PurchaseItemId = PurchaseItemId) AND (PatternId IS NULL OR c.PatternId = PatternId)
    ORDER BY m.CoreDate DESC, m.EntryNo DESC
    LIMIT ofs, lim;
END //

DROP PROCEDURE IF EXISTS CoreConsumptionTotalRecords //
CREATE PROCEDURE CoreConsumptionTotalRecords(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN PurchaseItemId CHAR(36), IN PatternId CHAR(36))
BEGIN
    SELECT COUNT(*) AS TotalRecords
    FROM CoreMaterialConsumption cc
    JOIN CoreProductionMaster m ON m.CoreProductionMasterId = cc.CoreProductionMasterId AND m.IsDeleted = 0
    LEFT JOIN CoreProductionTrans t ON t.CoreProductionId = cc.CoreProductionId
    LEFT JOIN CoreMaster c ON c.CoreId = t.CoreMasterId
    WHERE cc.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(cc.PlantId, PlantId))
      AND (FromDate IS NULL OR m.CoreDate >= DATE(FromDate)) AND (ToDate IS NULL OR m.CoreDate <= DATE(ToDate))
      AND (PurchaseItemId IS NULL OR cc.PurchaseItemId = PurchaseItemId) AND (PatternId IS NULL OR c.PatternId = PatternId);
END //

DROP PROCEDURE IF EXISTS CoreConsumptionGetDownloadData //
CREATE PROCEDURE CoreConsumptionGetDownloadData(IN EntityId INT, IN PlantId VARCHAR(500), IN FromDate DATETIME, IN ToDate DATETIME,
    IN PurchaseItemId CHAR(36), IN PatternId CHAR(36))
BEGIN
    CALL CoreConsumptionGetData(EntityId, PlantId, FromDate, ToDate, PurchaseItemId, PatternId, 0, 0);
END //

DELIMITER ;
