DELIMITER //

DROP PROCEDURE IF EXISTS FetchChargingMaterial //
CREATE PROCEDURE FetchChargingMaterial(IN EntityId INT)
BEGIN
    SELECT i.PurchaseItemID AS ItemId, i.ItemCode, i.ItemName, u.UOM FROM PurchaseItemMaster i LEFT JOIN UOMMaster u ON u.UOMId = i.UOMId
    WHERE i.EntityId = EntityId AND i.IsDeleted = 0 ORDER BY i.ItemName;
END //

DROP PROCEDURE IF EXISTS FetchItemQualityPeraMapping //
CREATE PROCEDURE FetchItemQualityPeraMapping(IN MetalId BIGINT)
BEGIN
    SELECT mm.MetalId, mm.ItemId, i.ItemCode, i.ItemName FROM MetalMaterialMapping mm JOIN PurchaseItemMaster i ON i.PurchaseItemID = mm.ItemId
    WHERE mm.MetalId = MetalId ORDER BY i.ItemName;
END //

DROP PROCEDURE IF EXISTS SaveChargeing //
CREATE PROCEDURE SaveChargeing(IN ChargeId BIGINT, IN ChargeName VARCHAR(200), IN MetalId BIGINT, IN IsDefault TINYINT(1), IN RRType VARCHAR(100),
    IN Items TEXT, IN EntityId INT, IN PlantId INT, IN UserId INT)
BEGIN
    DECLARE vId BIGINT DEFAULT ChargeId;
    DECLARE i INT DEFAULT 1;
    DECLARE n INT DEFAULT ExtractValue(Items, 'count(/rows/row)');
    IF IsDefault THEN
        UPDATE ChargeMaster c SET c.IsDefault = 0 WHERE c.MetalId = MetalId AND c.EntityId = EntityId;
    END IF;
    IF vId IS NULL OR vId = 0 THEN
        INSERT INTO ChargeMaster (ChargeName, MetalId, IsDefault, RRType, EntityId, PlantId, CreatedBy)
        VALUES (ChargeName, MetalId, IsDefault, RRType, EntityId, PlantId, UserId);
        SET vId = LAST_INSERT_ID();
    ELSE
        UPDATE ChargeMaster c SET c.ChargeName = ChargeName, c.MetalId = MetalId, c.IsDefault = IsDefault, c.RRType = RRType WHERE c.ChargeId = vId;
        DELETE cd FROM ChargeDetail cd WHERE cd.ChargeId = vId;
    END IF;
    WHILE i <= n DO
        INSERT INTO ChargeDetail (ChargeId, PurchaseItemId, Type, Ratio)
        VALUES (vId, ExtractValue(Items, CONCAT('/rows/row[', i, ']/ItemId')),
            IF(ExtractValue(Items, CONCAT('/rows/row[', i, ']/IsRR')) = 'true', 'R', 'M'), ExtractValue(Items, CONCAT('/rows/row[', i, ']/Ratio')));
        SET i = i + 1;
    END WHILE;
END //

DROP PROCEDURE IF EXISTS FetchChargeIsDefault //
CREATE PROCEDURE FetchChargeIsDefault(IN MetalId BIGINT, IN ChargeId BIGINT, IN EntityId INT)
BEGIN
    SELECT c.ChargeId, c.ChargeName FROM ChargeMaster c
    WHERE c.MetalId = MetalId AND c.EntityId = EntityId AND c.IsDefault = 1 AND c.IsDeleted = 0 AND c.ChargeId <> ChargeId;
END //

DROP PROCEDURE IF EXISTS FetchAllChargeData //
CREATE PROCEDURE FetchAllChargeData(IN EntityId INT)
BEGIN
    SELECT c.ChargeId, c.ChargeName, c.MetalId, m.MetalName, c.IsDefault, c.RRType, c.IsDeleted
    FROM ChargeMaster c LEFT JOIN MetalMaster m ON m.MetalId = c.MetalId WHERE c.EntityId = EntityId ORDER BY c.ChargeName;
END //

DROP PROCEDURE IF EXISTS CheckChargeName //
CREATE PROCEDURE CheckChargeName(IN ChargeId BIGINT, IN ChargeName VARCHAR(200), IN EntityId INT)
BEGIN
    SELECT c.ChargeId, c.ChargeName FROM ChargeMaster c WHERE c.EntityId = EntityId AND c.ChargeName = ChargeName AND c.ChargeId <> ChargeId;
END //

DROP PROCEDURE IF EXISTS FetchRRType //
CREATE PROCEDURE FetchRRType(IN EntityId INT)
BEGIN
    SELECT DISTINCT c.RRType FROM ChargeMaster c WHERE c.EntityId = EntityId AND c.RRType IS NOT NULL AND c.RRType <> '' ORDER BY c.RRType;
END //

DROP PROCEDURE IF EXISTS FetchDataForChargeEdit //
CREATE PROCEDURE FetchDataForChargeEdit(IN ChargeId BIGINT)
BEGIN
    SELECT c.ChargeId, c.ChargeName, c.MetalId, c.IsDefault, c.RRType, cd.PurchaseItemId AS ItemId, i.ItemCode, i.ItemName, cd.Ratio, cd.Type = 'R' AS IsRR
    FROM ChargeMaster c LEFT JOIN ChargeDetail cd ON cd.ChargeId = c.ChargeId LEFT JOIN PurchaseItemMaster i ON i.PurchaseItemID = cd.PurchaseItemId
    WHERE c.ChargeId = ChargeId ORDER BY cd.ChargeDetailId;
END //

DROP PROCEDURE IF EXISTS SetChargeDeleted //
CREATE PROCEDURE SetChargeDeleted(IN ChargeId BIGINT, IN IsDelete TINYINT(1))
BEGIN
    UPDATE ChargeMaster c SET c.IsDeleted = IsDelete WHERE c.ChargeId = ChargeId;
END //

DROP PROCEDURE IF EXISTS FetchGradeForFilter //
CREATE PROCEDURE FetchGradeForFilter()
BEGIN
    SELECT DISTINCT m.MetalId, m.MetalName FROM MetalMaster m JOIN ChargeMaster c ON c.MetalId = m.MetalId ORDER BY m.MetalName;
END //

DROP PROCEDURE IF EXISTS FetchItemByChargeName //
CREATE PROCEDURE FetchItemByChargeName(IN ChargeName VARCHAR(200), IN IsRR TINYINT(1), IN EntityId INT)
BEGIN
    SELECT c.ChargeId, c.ChargeName, cd.PurchaseItemId AS ItemId, i.ItemCode, i.ItemName, cd.Ratio
    FROM ChargeMaster c JOIN ChargeDetail cd ON cd.ChargeId = c.ChargeId JOIN PurchaseItemMaster i ON i.PurchaseItemID = cd.PurchaseItemId
    WHERE c.EntityId = EntityId AND c.ChargeName = ChargeName AND (cd.Type = 'R') = IsRR ORDER BY cd.ChargeDetailId;
END //

DROP PROCEDURE IF EXISTS FetchChargeNameForFilter //
CREATE PROCEDURE FetchChargeNameForFilter(IN EntityId INT)
BEGIN
    SELECT DISTINCT c.ChargeName FROM ChargeMaster c WHERE c.EntityId = EntityId ORDER BY c.ChargeName;
END //

DROP PROCEDURE IF EXISTS FetchChargeItemForFilter //
CREATE PROCEDURE FetchChargeItemForFilter(IN EntityId INT)
BEGIN
    SELECT DISTINCT i.PurchaseItemID AS ItemId, i.ItemName FROM ChargeMaster c JOIN ChargeDetail cd ON cd.ChargeId = c.ChargeId
    JOIN PurchaseItemMaster i ON i.PurchaseItemID = cd.PurchaseItemId
    WHERE c.EntityId = EntityId ORDER BY i.ItemName;
END //

DELIMITER ;
