-- ServiceItemRegisterDataProvider: the service item register page.
DELIMITER //

DROP PROCEDURE IF EXISTS GetServiceItemMasterDetails //
CREATE PROCEDURE GetServiceItemMasterDetails(IN PageNumber INT, IN PageSize INT, IN EntityId INT, IN ServiceItemId CHAR(36), IN ServiceCode VARCHAR(50), IN PurchaseItemTypeId CHAR(36))
BEGIN
    DECLARE lim INT DEFAULT IF(PageSize > 0, PageSize, 1000000000);
    DECLARE off INT DEFAULT IF(PageNumber > 1, (PageNumber - 1) * IF(PageSize > 0, PageSize, 0), 0);
    SELECT s.ServiceItemId, s.ServiceCode, s.ServiceItemName, s.PurchaseItemTypeId, ty.TypeName, u.UOM, s.Rate, s.HSNCode, s.IsActive
    FROM ServiceItemMaster s LEFT JOIN PurchaseItemTypeMaster ty ON ty.PurchaseItemTypeId = s.PurchaseItemTypeId LEFT JOIN UOMMaster u ON u.UOMId = s.UOMId
    WHERE s.IsDeleted = 0 AND s.EntityId = EntityId AND (ServiceItemId = '00000000-0000-0000-0000-000000000000' OR s.ServiceItemId = ServiceItemId)
      AND (IFNULL(ServiceCode, '') = '' OR s.ServiceCode = ServiceCode) AND (PurchaseItemTypeId = '00000000-0000-0000-0000-000000000000' OR s.PurchaseItemTypeId = PurchaseItemTypeId)
    ORDER BY s.ServiceItemName LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetServiceItemTotalRecords //
CREATE PROCEDURE GetServiceItemTotalRecords(IN EntityId INT, IN ServiceItemId CHAR(36), IN ServiceCode VARCHAR(50), IN PurchaseItemTypeId CHAR(36))
BEGIN
    SELECT COUNT(*) FROM ServiceItemMaster s
    WHERE s.IsDeleted = 0 AND s.EntityId = EntityId AND (ServiceItemId = '00000000-0000-0000-0000-000000000000' OR s.ServiceItemId = ServiceItemId)
      AND (IFNULL(ServiceCode, '') = '' OR s.ServiceCode = ServiceCode) AND (PurchaseItemTypeId = '00000000-0000-0000-0000-000000000000' OR s.PurchaseItemTypeId = PurchaseItemTypeId);
END //

DROP PROCEDURE IF EXISTS GetServiceItemName //
CREATE PROCEDURE GetServiceItemName(IN EntityId INT)
BEGIN
    SELECT s.ServiceItemId, s.ServiceItemName FROM ServiceItemMaster s WHERE s.IsDeleted = 0 AND s.EntityId = EntityId ORDER BY s.ServiceItemName;
END //

DROP PROCEDURE IF EXISTS GetServiceCode //
CREATE PROCEDURE GetServiceCode(IN EntityId INT)
BEGIN
    SELECT s.ServiceItemId, s.ServiceCode FROM ServiceItemMaster s WHERE s.IsDeleted = 0 AND s.EntityId = EntityId ORDER BY s.ServiceCode;
END //

DROP PROCEDURE IF EXISTS GetItemTypeForServiceItem //
CREATE PROCEDURE GetItemTypeForServiceItem(IN EntityId INT)
BEGIN
    SELECT DISTINCT ty.PurchaseItemTypeId, ty.TypeName FROM ServiceItemMaster s JOIN PurchaseItemTypeMaster ty ON ty.PurchaseItemTypeId = s.PurchaseItemTypeId
    WHERE s.IsDeleted = 0 AND s.EntityId = EntityId ORDER BY ty.TypeName;
END //

DROP PROCEDURE IF EXISTS GetServiceItemMasterDetailsById //
CREATE PROCEDURE GetServiceItemMasterDetailsById(IN ServiceItemId CHAR(36))
BEGIN
    SELECT s.*, ty.TypeName, u.UOM FROM ServiceItemMaster s LEFT JOIN PurchaseItemTypeMaster ty ON ty.PurchaseItemTypeId = s.PurchaseItemTypeId LEFT JOIN UOMMaster u ON u.UOMId = s.UOMId
    WHERE s.ServiceItemId = ServiceItemId;
END //

DELIMITER ;
