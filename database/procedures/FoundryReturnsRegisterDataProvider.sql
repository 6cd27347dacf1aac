DELIMITER //

-- One page of the foundry return (runner and riser) items with their metal, return type and colour; a page size of 0 gives every row.
DROP PROCEDURE IF EXISTS GetFoundryReturnMasterDetails //
CREATE PROCEDURE GetFoundryReturnMasterDetails(IN PageNumber INT, IN PageSize INT, IN PurchaseItemID CHAR(36), IN MetalId BIGINT, IN EntityId INT)
BEGIN
    DECLARE lim BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0, 18446744073709551615, PageSize);
    DECLARE off BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0 OR IFNULL(PageNumber, 0) <= 1, 0, (PageNumber - 1) * PageSize);
    SELECT i.PurchaseItemID, i.ItemCode, i.ItemName, mm.MetalId, m.MetalName, i.RRType, t.RRTypeName, i.ColorCode, i.IsActive
    FROM PurchaseItemMaster i
    LEFT JOIN MetalMaterialMapping mm ON mm.ItemId = i.PurchaseItemID
    LEFT JOIN MetalMaster m ON m.MetalId = mm.MetalId
    LEFT JOIN RRTypeMaster t ON t.RRTypeId = i.RRType
    WHERE i.IsFoundryReturn = 1 AND i.IsDeleted = 0 AND i.EntityId = EntityId
      AND (IFNULL(PurchaseItemID, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR i.PurchaseItemID = PurchaseItemID)
      AND (IFNULL(MetalId, 0) = 0 OR mm.MetalId = MetalId)
    ORDER BY i.ItemName, m.MetalName
    LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetTotalRecordsFoundryReturn //
CREATE PROCEDURE GetTotalRecordsFoundryReturn(IN PurchaseItemID CHAR(36), IN MetalId BIGINT, IN EntityId INT)
BEGIN
    SELECT COUNT(*) AS TotalRecords
    FROM PurchaseItemMaster i
    LEFT JOIN MetalMaterialMapping mm ON mm.ItemId = i.PurchaseItemID
    WHERE i.IsFoundryReturn = 1 AND i.IsDeleted = 0 AND i.EntityId = EntityId
      AND (IFNULL(PurchaseItemID, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR i.PurchaseItemID = PurchaseItemID)
      AND (IFNULL(MetalId, 0) = 0 OR mm.MetalId = MetalId);
END //

-- The item with each metal it is mapped to.
DROP PROCEDURE IF EXISTS GetPurchaseMetalDetailsByPurchaseItemID //
CREATE PROCEDURE GetPurchaseMetalDetailsByPurchaseItemID(IN PurchaseItemID CHAR(36))
BEGIN
    SELECT i.PurchaseItemID, i.ItemCode, i.ItemName, i.RRType, i.ColorCode, mm.MetalId, m.MetalName
    FROM PurchaseItemMaster i
    JOIN MetalMaterialMapping mm ON mm.ItemId = i.PurchaseItemID
    LEFT JOIN MetalMaster m ON m.MetalId = mm.MetalId
    WHERE i.PurchaseItemID = PurchaseItemID
    ORDER BY m.MetalName;
END //

DROP PROCEDURE IF EXISTS GetItemNameItemCodeFoundryReturn //
CREATE PROCEDURE GetItemNameItemCodeFoundryReturn(IN EntityId INT)
BEGIN
    SELECT i.PurchaseItemID, i.ItemName, i.ItemCode FROM PurchaseItemMaster i
    WHERE i.IsFoundryReturn = 1 AND i.IsDeleted = 0 AND i.EntityId = EntityId
    ORDER BY i.ItemName;
END //

-- The metals that are not deleted.
DROP PROCEDURE IF EXISTS GetMetalMasterunblock //
CREATE PROCEDURE GetMetalMasterunblock(IN EntityId INT)
BEGIN
    SELECT m.MetalId, m.MetalName FROM MetalMaster m
    WHERE m.EntityId = EntityId AND m.IsDelete = 0 AND m.IsDeleted = 0
    ORDER BY m.MetalName;
END //

DROP PROCEDURE IF EXISTS GetRRType //
CREATE PROCEDURE GetRRType()
BEGIN
    SELECT t.RRTypeId, t.RRTypeName FROM RRTypeMaster t ORDER BY t.RRTypeId;
END //

-- Removes the foundry return item and its metal mapping; answers the items removed (0 when none).
DROP PROCEDURE IF EXISTS Delete_From_PurchaseItemMaster_Foundry_Return //
CREATE PROCEDURE Delete_From_PurchaseItemMaster_Foundry_Return(IN PurchaseItemID CHAR(36), IN EntityId INT)
BEGIN
    DECLARE vRows INT DEFAULT 0;
    DELETE i FROM PurchaseItemMaster i WHERE i.PurchaseItemID = PurchaseItemID AND i.IsFoundryReturn = 1 AND i.EntityId = EntityId;
    SET vRows = ROW_COUNT();
    IF vRows > 0 THEN
        DELETE mm FROM MetalMaterialMapping mm WHERE mm.ItemId = PurchaseItemID;
    END IF;
    SELECT vRows AS Result;
END //

DELIMITER ;
