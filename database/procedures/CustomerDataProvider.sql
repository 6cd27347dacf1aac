-- CustomerDataProvider (M4 part): supplier lookups of the purchase pages.
DELIMITER //

DROP PROCEDURE IF EXISTS GetSupplierLookup //
CREATE PROCEDURE GetSupplierLookup(IN EntityId BIGINT)
BEGIN
    SELECT c.EntityId, c.CustomerId AS SupplierId, c.CustomerName AS SupplierName FROM CustomerMaster c
    WHERE c.EntityId = EntityId AND c.CustomerFlag = 'S' AND c.IsActive = 1 ORDER BY c.CustomerName;
END //

DROP PROCEDURE IF EXISTS GetCustomerNameFromIndentMaster //
CREATE PROCEDURE GetCustomerNameFromIndentMaster(IN EntityId INT, IN PlantId VARCHAR(500))
BEGIN
    SELECT DISTINCT c.CustomerId, c.CustomerName FROM PurchaseIndentMaster m JOIN CustomerMaster c ON c.CustomerId = m.CustomerId
    WHERE m.IsDeleted = 0 AND m.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR m.PlantId IS NULL OR FIND_IN_SET(m.PlantId, PlantId)) ORDER BY c.CustomerName;
END //

DELIMITER ;
