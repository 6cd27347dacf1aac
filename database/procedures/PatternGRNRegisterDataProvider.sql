DELIMITER //

DROP PROCEDURE IF EXISTS PatternInwardRegisterComboFill //
CREATE PROCEDURE PatternInwardRegisterComboFill(IN EntityId INT)
BEGIN
    SELECT DISTINCT s.CustomerId AS SupplierId, s.CustomerName AS SupplierName FROM PatternInward i JOIN CustomerMaster s ON s.CustomerId = i.SupplierId
    WHERE i.EntityId = EntityId ORDER BY s.CustomerName;
END //

DROP PROCEDURE IF EXISTS PatternGRN_GetAllData //
CREATE PROCEDURE PatternGRN_GetAllData(IN InwardId CHAR(36), IN PatternId CHAR(36), IN SupplierId CHAR(36), IN PurchaseOrderId CHAR(36), IN CustomerFlag VARCHAR(10),
    IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200), IN PageNumber INT, IN PageSize INT)
BEGIN
    DECLARE vSize INT DEFAULT IF(PageSize > 0, PageSize, 2147483647);
    DECLARE vSkip INT DEFAULT IF(PageNumber > 1, (PageNumber - 1) * vSize, 0);
    SELECT i.InwardId, i.InwardNo, i.InwardDate, s.CustomerName AS SupplierName, po.PONo, pm.PatternCode, i.Quantity, i.Rate, i.Quantity * i.Rate AS Amount
    FROM PatternInward i LEFT JOIN CustomerMaster s ON s.CustomerId = i.SupplierId LEFT JOIN PurchaseOrderMaster po ON po.PurchaseOrderId = i.PurchaseOrderId
    LEFT JOIN PatternMaster pm ON pm.PatternId = i.PatternId
    WHERE i.EntityId = EntityId AND (InwardId IS NULL OR InwardId = '00000000-0000-0000-0000-000000000000' OR i.InwardId = InwardId) AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000' OR i.PatternId = PatternId) AND (SupplierId IS NULL OR SupplierId = '00000000-0000-0000-0000-000000000000' OR i.SupplierId = SupplierId)
      AND (PurchaseOrderId IS NULL OR PurchaseOrderId = '00000000-0000-0000-0000-000000000000' OR i.PurchaseOrderId = PurchaseOrderId) AND (CustomerFlag IS NULL OR CustomerFlag = '' OR s.CustomerFlag = CustomerFlag)
      AND (DateFrom < '1900-01-02' OR i.InwardDate >= DateFrom) AND (DateTo < '1900-01-02' OR i.InwardDate < DATE_ADD(DateTo, INTERVAL 1 DAY)) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(i.PlantId, PlantId))
    ORDER BY i.InwardDate DESC LIMIT vSkip, vSize;
END //

DROP PROCEDURE IF EXISTS PatternGRN_GetTotalRecords //
CREATE PROCEDURE PatternGRN_GetTotalRecords(IN InwardId CHAR(36), IN PatternId CHAR(36), IN SupplierId CHAR(36), IN PurchaseOrderId CHAR(36), IN CustomerFlag VARCHAR(10),
    IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT COUNT(*) FROM PatternInward i LEFT JOIN CustomerMaster s ON s.CustomerId = i.SupplierId
    WHERE i.EntityId = EntityId AND (InwardId IS NULL OR InwardId = '00000000-0000-0000-0000-000000000000' OR i.InwardId = InwardId) AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000' OR i.PatternId = PatternId) AND (SupplierId IS NULL OR SupplierId = '00000000-0000-0000-0000-000000000000' OR i.SupplierId = SupplierId)
      AND (PurchaseOrderId IS NULL OR PurchaseOrderId = '00000000-0000-0000-0000-000000000000' OR i.PurchaseOrderId = PurchaseOrderId) AND (CustomerFlag IS NULL OR CustomerFlag = '' OR s.CustomerFlag = CustomerFlag)
      AND (DateFrom < '1900-01-02' OR i.InwardDate >= DateFrom) AND (DateTo < '1900-01-02' OR i.InwardDate < DATE_ADD(DateTo, INTERVAL 1 DAY)) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(i.PlantId, PlantId));
END //

DROP PROCEDURE IF EXISTS PatternGRN_GetPONo //
CREATE PROCEDURE PatternGRN_GetPONo(IN SupplierId CHAR(36), IN EntityId INT)
BEGIN
    SELECT DISTINCT po.PurchaseOrderId, po.PONo FROM PatternInward i JOIN PurchaseOrderMaster po ON po.PurchaseOrderId = i.PurchaseOrderId
    WHERE i.EntityId = EntityId AND (SupplierId IS NULL OR SupplierId = '00000000-0000-0000-0000-000000000000' OR i.SupplierId = SupplierId) ORDER BY po.PONo;
END //

DROP PROCEDURE IF EXISTS PatternGRN_GetInwadNo //
CREATE PROCEDURE PatternGRN_GetInwadNo(IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT i.InwardId, i.InwardNo FROM PatternInward i WHERE i.EntityId = EntityId AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(i.PlantId, PlantId)) ORDER BY i.InwardDate DESC;
END //

DROP PROCEDURE IF EXISTS PatternGRN_GetAgainstRefNo //
CREATE PROCEDURE PatternGRN_GetAgainstRefNo(IN InwardId CHAR(36), IN EntityId INT)
BEGIN
    SELECT DISTINCT i.AgainstRefNo FROM PatternInward i
    WHERE i.EntityId = EntityId AND i.IsPurchaseReturn = 0 AND (InwardId IS NULL OR InwardId = '00000000-0000-0000-0000-000000000000' OR i.InwardId = InwardId) AND i.AgainstRefNo IS NOT NULL ORDER BY i.AgainstRefNo;
END //

DROP PROCEDURE IF EXISTS PatternGRN_GetAgainstRefRate //
CREATE PROCEDURE PatternGRN_GetAgainstRefRate(IN InwardId CHAR(36), IN EntityId INT)
BEGIN
    SELECT i.InwardId, i.AgainstRefNo, i.Rate FROM PatternInward i WHERE i.EntityId = EntityId AND i.IsPurchaseReturn = 0 AND (InwardId IS NULL OR InwardId = '00000000-0000-0000-0000-000000000000' OR i.InwardId = InwardId);
END //

DROP PROCEDURE IF EXISTS PatternGRN_GetInwardRegisterReport //
CREATE PROCEDURE PatternGRN_GetInwardRegisterReport(IN InwardId CHAR(36), IN PatternId CHAR(36), IN SupplierId CHAR(36), IN PurchaseOrderId CHAR(36), IN CustomerFlag VARCHAR(10),
    IN DateFrom DATETIME, IN DateTo DATETIME, IN EntityId INT, IN PlantId VARCHAR(200))
BEGIN
    SELECT i.InwardNo, i.InwardDate, s.CustomerName AS SupplierName, po.PONo, pm.PatternCode, i.Quantity, i.Rate, i.Quantity * i.Rate AS Amount
    FROM PatternInward i LEFT JOIN CustomerMaster s ON s.CustomerId = i.SupplierId LEFT JOIN PurchaseOrderMaster po ON po.PurchaseOrderId = i.PurchaseOrderId
    LEFT JOIN PatternMaster pm ON pm.PatternId = i.PatternId
    WHERE i.EntityId = EntityId AND (InwardId IS NULL OR InwardId = '00000000-0000-0000-0000-000000000000' OR i.InwardId = InwardId) AND (PatternId IS NULL OR PatternId = '00000000-0000-0000-0000-000000000000' OR i.PatternId = PatternId) AND (SupplierId IS NULL OR SupplierId = '00000000-0000-0000-0000-000000000000' OR i.SupplierId = SupplierId)
      AND (PurchaseOrderId IS NULL OR PurchaseOrderId = '00000000-0000-0000-0000-000000000000' OR i.PurchaseOrderId = PurchaseOrderId) AND (CustomerFlag IS NULL OR CustomerFlag = '' OR s.CustomerFlag = CustomerFlag)
      AND (DateFrom < '1900-01-02' OR i.InwardDate >= DateFrom) AND (DateTo < '1900-01-02' OR i.InwardDate < DATE_ADD(DateTo, INTERVAL 1 DAY)) AND (PlantId IS NULL OR PlantId = '' OR FIND_IN_SET(i.PlantId, PlantId))
    ORDER BY i.InwardDate;
END //

DROP PROCEDURE IF EXISTS PatternGRN_GetCustomerFlag //
CREATE PROCEDURE PatternGRN_GetCustomerFlag(IN SupplierId CHAR(36))
BEGIN
    SELECT s.CustomerId, s.CustomerFlag FROM CustomerMaster s WHERE s.CustomerId = SupplierId;
END //

DROP PROCEDURE IF EXISTS PatternGRN_GetAgainstRefNoPurchaseReturn //
CREATE PROCEDURE PatternGRN_GetAgainstRefNoPurchaseReturn(IN InwardId CHAR(36), IN EntityId INT)
BEGIN
    SELECT DISTINCT i.AgainstRefNo FROM PatternInward i
    WHERE i.EntityId = EntityId AND i.IsPurchaseReturn = 1 AND (InwardId IS NULL OR InwardId = '00000000-0000-0000-0000-000000000000' OR i.InwardId = InwardId) AND i.AgainstRefNo IS NOT NULL ORDER BY i.AgainstRefNo;
END //

DROP PROCEDURE IF EXISTS PatternGRN_GetAgainstRefRatePurchaseReturn //
CREATE PROCEDURE PatternGRN_GetAgainstRefRatePurchaseReturn(IN InwardId CHAR(36), IN EntityId INT)
BEGIN
    SELECT i.InwardId, i.AgainstRefNo, i.Rate FROM PatternInward i WHERE i.EntityId = EntityId AND i.IsPurchaseReturn = 1 AND (InwardId IS NULL OR InwardId = '00000000-0000-0000-0000-000000000000' OR i.InwardId = InwardId);
END //

DELIMITER ;
