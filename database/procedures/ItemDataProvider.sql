DELIMITER //

DROP PROCEDURE IF EXISTS GetItemCode //
CREATE PROCEDURE GetItemCode(IN EntityId INT, IN OnlyPurchaseItem TINYINT(1), IN AllItem TINYINT(1), IN ItemGroupId CHAR(36), IN ItemSubGroupId CHAR(36), IN ItemTypeId CHAR(36),
    IN PurchaseItemId CHAR(36), IN OnlyIssueAsConsumed TINYINT(1), IN CustomerId CHAR(36))
BEGIN
    SELECT i.PurchaseItemID, i.ItemCode, i.ItemName FROM PurchaseItemMaster i
    WHERE i.IsDeleted = 0 AND i.EntityId = EntityId AND (AllItem = 1 OR i.IsActive = 1) AND (OnlyPurchaseItem = 0 OR i.IsPurchaseItem = 1)
      AND (ItemGroupId = '00000000-0000-0000-0000-000000000000' OR i.PurchaseItemGroupId = ItemGroupId)
      AND (ItemSubGroupId = '00000000-0000-0000-0000-000000000000' OR i.PurchaseItemCategoryId = ItemSubGroupId)
      AND (ItemTypeId = '00000000-0000-0000-0000-000000000000' OR i.PurchaseItemTypeId = ItemTypeId)
      AND (PurchaseItemId = '00000000-0000-0000-0000-000000000000' OR i.PurchaseItemID = PurchaseItemId)
      AND (OnlyIssueAsConsumed = 0 OR i.IsIssueAsConsumed = 1)
      AND (CustomerId = '00000000-0000-0000-0000-000000000000' OR EXISTS (SELECT 1 FROM PurchaseItemSupplier s WHERE s.PurchaseItemID = i.PurchaseItemID AND s.CustomerId = CustomerId))
    ORDER BY i.ItemCode;
END //

DROP PROCEDURE IF EXISTS GetEvaluationNumber //
CREATE PROCEDURE GetEvaluationNumber()
BEGIN
    SELECT CONCAT('EV', LPAD(IFNULL(MAX(e.EvaluationSheetId), 0) + 1, 5, '0')) AS EvaluationNo FROM EvaluationSheet e;
END //

-- ItemDataProvider: purchase item lookups, bulk item import and price trends.

DROP PROCEDURE IF EXISTS GetItemName //
CREATE PROCEDURE GetItemName(IN EntityId INT, IN OnlyPurchaseItem TINYINT(1), IN AllItem TINYINT(1), IN ItemGroupId CHAR(36), IN ItemSubGroupId CHAR(36), IN ItemTypeId CHAR(36),
    IN PurchaseItemId CHAR(36), IN OnlyIssueAsConsumed TINYINT(1), IN CustomerId CHAR(36))
BEGIN
    SELECT p.ItemName, p.ItemCode, p.PurchaseItemID AS PurchaseItemId FROM PurchaseItemMaster p
    WHERE p.IsDeleted = 0 AND p.EntityId = EntityId AND (AllItem = 1 OR p.IsActive = 1) AND (OnlyPurchaseItem = 0 OR p.IsPurchaseItem = 1)
      AND (ItemGroupId = '00000000-0000-0000-0000-000000000000' OR p.PurchaseItemGroupId = ItemGroupId)
      AND (ItemSubGroupId = '00000000-0000-0000-0000-000000000000' OR p.PurchaseItemCategoryId = ItemSubGroupId)
      AND (ItemTypeId = '00000000-0000-0000-0000-000000000000' OR p.PurchaseItemTypeId = ItemTypeId)
      AND (PurchaseItemId = '00000000-0000-0000-0000-000000000000' OR p.PurchaseItemID = PurchaseItemId)
      AND (OnlyIssueAsConsumed = 0 OR p.IsIssueAsConsumed = 1)
      AND (CustomerId = '00000000-0000-0000-0000-000000000000' OR EXISTS (SELECT 1 FROM PurchaseItemSupplier s WHERE s.PurchaseItemID = p.PurchaseItemID AND s.CustomerId = CustomerId))
    ORDER BY p.ItemName;
END //

DROP PROCEDURE IF EXISTS GetItemNameItemCodeDetails //
CREATE PROCEDURE GetItemNameItemCodeDetails(IN EntityId INT)
BEGIN
    SELECT p.ItemName, p.ItemCode, p.PurchaseItemID AS PurchaseItemId FROM PurchaseItemMaster p WHERE p.IsDeleted = 0 AND p.EntityId = EntityId ORDER BY p.ItemName;
END //

DROP PROCEDURE IF EXISTS GetPurchaseItemsWithDetails //
CREATE PROCEDURE GetPurchaseItemsWithDetails(IN EntityId BIGINT)
BEGIN
    SELECT p.PurchaseItemID AS PurchaseItemId, p.ItemName, p.ItemCode, g.GroupName, c.CategoryName AS SubGroupName, ty.TypeName AS ItemType, p.ShortCode, u.UOM, su.UOM AS SecondaryUOM,
           CAST(p.ConversionRatio AS DOUBLE) AS ConversionRatio,
           CASE WHEN p.ChargingMaterialType = 1 THEN 'Charging' WHEN p.IsMoldingMaterial = 1 THEN 'Molding' WHEN p.IsBOQ = 1 THEN 'BOQ' WHEN p.IsIssueAsConsumed = 1 THEN 'IssueAsConsumed' ELSE '' END AS MaterialType,
           CAST(p.MinStockLevel AS DOUBLE) AS MinStockLevel, CAST(p.MaxStockLevel AS DOUBLE) AS MaxStockLevel, p.OrderLeadTime, CAST(p.MinOrderQty AS DOUBLE) AS MinOrderQty,
           s.StoreName, p.StoreLocation, p.PackingSize, p.Remarks, CAST(p.IsNonConsumable AS SIGNED) AS IsNonConsumable, p.TariffCode, p.ShelfLife
    FROM PurchaseItemMaster p LEFT JOIN PurchaseItemGroupMaster g ON g.PurchaseItemGroupId = p.PurchaseItemGroupId
    LEFT JOIN PurchaseItemCategoryMaster c ON c.PurchaseItemCategoryId = p.PurchaseItemCategoryId LEFT JOIN PurchaseItemTypeMaster ty ON ty.PurchaseItemTypeId = p.PurchaseItemTypeId
    LEFT JOIN UOMMaster u ON u.UOMId = p.UOMId LEFT JOIN UOMMaster su ON su.UOMId = p.SecondoryUOMId LEFT JOIN StoreMaster s ON s.StoreId = p.StoreId
    WHERE p.IsDeleted = 0 AND p.EntityId = EntityId ORDER BY p.ItemName;
    SELECT pp.PurchaseItemID AS PurchaseItemId, pp.ItemParameter AS Parameter FROM PurchaseItemParameter pp JOIN PurchaseItemMaster p ON p.PurchaseItemID = pp.PurchaseItemID
    WHERE p.IsDeleted = 0 AND p.EntityId = EntityId ORDER BY pp.PurchaseItemParameterId;
    SELECT s.PurchaseItemID AS PurchaseItemId, c.CustomerName AS SupplierName, s.ProductName FROM PurchaseItemSupplier s JOIN PurchaseItemMaster p ON p.PurchaseItemID = s.PurchaseItemID
    LEFT JOIN CustomerMaster c ON c.CustomerId = s.CustomerId WHERE p.IsDeleted = 0 AND p.EntityId = EntityId ORDER BY c.CustomerName;
END //

DROP PROCEDURE IF EXISTS GetPurchaseItems //
CREATE PROCEDURE GetPurchaseItems()
BEGIN
    SELECT p.PurchaseItemID AS PurchaseItemId, p.ItemName FROM PurchaseItemMaster p WHERE p.IsDeleted = 0 ORDER BY p.ItemName;
END //

DROP PROCEDURE IF EXISTS GetPurchaseItemCodesByEntityId //
CREATE PROCEDURE GetPurchaseItemCodesByEntityId(IN EntityId BIGINT)
BEGIN
    SELECT p.PurchaseItemID AS PurchaseItemId, p.ItemCode FROM PurchaseItemMaster p WHERE p.IsDeleted = 0 AND p.EntityId = EntityId AND p.ItemCode IS NOT NULL;
END //

DROP PROCEDURE IF EXISTS GetPurchaseItemGroupMaster //
CREATE PROCEDURE GetPurchaseItemGroupMaster(IN EntityId BIGINT)
BEGIN
    SELECT g.PurchaseItemGroupId, g.GroupName FROM PurchaseItemGroupMaster g WHERE g.IsActive = 1 AND g.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS GetPurchaseItemCategoryMaster //
CREATE PROCEDURE GetPurchaseItemCategoryMaster(IN EntityId BIGINT)
BEGIN
    SELECT c.PurchaseItemCategoryId, c.CategoryName FROM PurchaseItemCategoryMaster c WHERE c.IsActive = 1 AND c.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS GetPurchaseItemTypeMaster //
CREATE PROCEDURE GetPurchaseItemTypeMaster(IN EntityId BIGINT)
BEGIN
    SELECT t.PurchaseItemTypeId, t.TypeName FROM PurchaseItemTypeMaster t WHERE t.IsActive = 1 AND t.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS GetUOMMasterLookup //
CREATE PROCEDURE GetUOMMasterLookup(IN EntityId BIGINT)
BEGIN
    SELECT u.UOMId, u.UOM FROM UOMMaster u WHERE u.IsActive = 1;
END //

DROP PROCEDURE IF EXISTS GetStoreLookup //
CREATE PROCEDURE GetStoreLookup(IN EntityId BIGINT)
BEGIN
    SELECT s.StoreId, s.StoreName FROM StoreMaster s WHERE s.IsDeleted = 0 AND s.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS GetInvoiceSeriesLookup //
CREATE PROCEDURE GetInvoiceSeriesLookup()
BEGIN
    SELECT s.SeriesId, s.InvoiceSeriesName, s.SeriesType FROM InvoiceSeriesMaster s WHERE s.IsDeleted = 0 AND s.IsActive = 1;
END //

DROP PROCEDURE IF EXISTS BulkInsertPurchaseItems //
CREATE PROCEDURE BulkInsertPurchaseItems(IN PurchaseItems LONGTEXT, IN SupplierDetails LONGTEXT, IN Parameters LONGTEXT)
BEGIN
    DECLARE EXIT HANDLER FOR SQLEXCEPTION
    BEGIN
        GET DIAGNOSTICS CONDITION 1 @m4_error = MESSAGE_TEXT;
        ROLLBACK;
        SELECT 0 AS IsSuccess, @m4_error AS ErrorMessage;
    END;
    START TRANSACTION;
    INSERT INTO PurchaseItemMaster (PurchaseItemID, EntityId, ItemName, ItemCode, PurchaseItemGroupId, PurchaseItemCategoryId, PurchaseItemTypeId, ShortCode, UOMId, SecondoryUOMId,
        ConversionRatio, ChargingMaterialType, IsBOQ, IsMoldingMaterial, IsIssueAsConsumed, MinStockLevel, MaxStockLevel, OrderLeadTime, MinOrderQty, StoreId, StoreLocation,
        PackingSize, Remarks, IsNonConsumable, TariffCode, ShelfLife)
    SELECT j.PurchaseItemId, j.EntityId, j.ItemName, j.ItemCode, j.GroupId, j.PurchaseItemCategoryId, j.PurchaseItemTypeId, j.ShortCode, j.UOMId, j.SecondoryUOMId,
        IFNULL(j.ConversionRatio, 0), IF(j.ChargingMaterialType IN ('1', 'True', 'true'), 1, 0), IF(j.IsBOQ IN ('1', 'True', 'true'), 1, 0), IF(j.IsMoldingMaterial IN ('1', 'True', 'true'), 1, 0),
        IF(j.IsIssueAsConsumed IN ('1', 'True', 'true'), 1, 0), IFNULL(j.MinStockLevel, 0), IFNULL(j.MaxStockLevel, 0), IFNULL(j.OrderLeadTime, 0), IFNULL(j.MinOrderQty, 0),
        j.StoreId, j.StoreLocation, IFNULL(j.PackingSize, 0), j.Remarks, IF(j.IsNonConsumable IN ('1', 'True', 'true'), 1, 0), j.TariffCode, IFNULL(j.ShelfLife, 0)
    FROM JSON_TABLE(PurchaseItems, '$[*]' COLUMNS (EntityId INT PATH '$.EntityId', PurchaseItemId CHAR(36) PATH '$.PurchaseItemId', ItemName VARCHAR(300) PATH '$.ItemName',
        ItemCode VARCHAR(100) PATH '$.ItemCode', GroupId CHAR(36) PATH '$.GroupId', PurchaseItemCategoryId CHAR(36) PATH '$.PurchaseItemCategoryId',
        PurchaseItemTypeId CHAR(36) PATH '$.PurchaseItemTypeId', ShortCode VARCHAR(50) PATH '$.ShortCode', UOMId CHAR(36) PATH '$.UOMId', SecondoryUOMId CHAR(36) PATH '$.SecondoryUOMId',
        ConversionRatio DECIMAL(18,4) PATH '$.ConversionRatio', ChargingMaterialType VARCHAR(10) PATH '$.ChargingMaterialType', IsBOQ VARCHAR(10) PATH '$.IsBOQ',
        IsMoldingMaterial VARCHAR(10) PATH '$.IsMoldingMaterial', IsIssueAsConsumed VARCHAR(10) PATH '$.IsIssueAsConsumed', MinStockLevel DECIMAL(18,3) PATH '$.MinStockLevel',
        MaxStockLevel DECIMAL(18,3) PATH '$.MaxStockLevel', OrderLeadTime INT PATH '$.OrderLeadTime', MinOrderQty DECIMAL(18,3) PATH '$.MinOrderQty', StoreId CHAR(36) PATH '$.StoreId',
        StoreLocation VARCHAR(200) PATH '$.StoreLocation', PackingSize INT PATH '$.PackingSize', Remarks VARCHAR(500) PATH '$.Remarks', IsNonConsumable VARCHAR(10) PATH '$.IsNonConsumable',
        TariffCode VARCHAR(50) PATH '$.TariffCode', ShelfLife INT PATH '$.ShelfLife')) j;
    INSERT INTO PurchaseItemSupplier (PurchaseItemID, CustomerId, ProductName)
    SELECT j.PurchaseItemId, j.CustomerId, j.ProductName FROM JSON_TABLE(SupplierDetails, '$[*]' COLUMNS (PurchaseItemId CHAR(36) PATH '$.PurchaseItemId',
        CustomerId CHAR(36) PATH '$.CustomerId', ProductName VARCHAR(300) PATH '$.ProductName')) j;
    INSERT INTO PurchaseItemParameter (PurchaseItemID, ItemParameter)
    SELECT j.PurchaseItemId, j.ItemParameter FROM JSON_TABLE(Parameters, '$[*]' COLUMNS (PurchaseItemId CHAR(36) PATH '$.PurchaseItemId', ItemParameter VARCHAR(200) PATH '$.ItemParameter')) j;
    COMMIT;
    SELECT 1 AS IsSuccess, '' AS ErrorMessage;
END //

DROP PROCEDURE IF EXISTS GetItemType //
CREATE PROCEDURE GetItemType(IN EntityId INT, IN IsPurchaseItem INT)
BEGIN
    SELECT t.PurchaseItemTypeId, t.TypeCode, t.TypeName, t.TypeShortCode FROM PurchaseItemTypeMaster t
    WHERE t.IsActive = 1 AND t.EntityId = EntityId AND t.IsPurchaseItem = IsPurchaseItem ORDER BY t.TypeName;
END //

DROP PROCEDURE IF EXISTS GetItemGroup //
CREATE PROCEDURE GetItemGroup(IN EntityId INT, IN IsPurchaseItem INT)
BEGIN
    SELECT g.PurchaseItemGroupId, g.GroupCode, g.GroupName, g.GroupShortCode FROM PurchaseItemGroupMaster g
    WHERE g.IsActive = 1 AND g.EntityId = EntityId AND g.IsPurchaseItem = IsPurchaseItem ORDER BY g.GroupName;
END //

DROP PROCEDURE IF EXISTS GetItemSubGroup //
CREATE PROCEDURE GetItemSubGroup(IN EntityId INT, IN ItemGroupId CHAR(36), IN IsPurchaseItem INT)
BEGIN
    SELECT c.PurchaseItemCategoryId, c.CategoryCode, c.CategoryName, c.CategoryShortCode FROM PurchaseItemCategoryMaster c
    WHERE c.IsActive = 1 AND c.EntityId = EntityId AND c.IsPurchaseItem = IsPurchaseItem
      AND (ItemGroupId = '00000000-0000-0000-0000-000000000000' OR c.PurchaseItemGroupId = ItemGroupId) ORDER BY c.CategoryName;
END //

DROP PROCEDURE IF EXISTS GetPurchasePriceTrendChart //
CREATE PROCEDURE GetPurchasePriceTrendChart(IN FromDate DATETIME, IN ToDate DATETIME, IN PurchaseItemId CHAR(36), IN TimeType INT, IN SupplierId CHAR(36), IN EntityId INT)
BEGIN
    -- Average invoiced rate of the item per day (TimeType 0), month (1) or year (2).
    SELECT CASE TimeType WHEN 1 THEN DATE_FORMAT(i.InvoiceDate, '%b %Y') WHEN 2 THEN DATE_FORMAT(i.InvoiceDate, '%Y') ELSE DATE_FORMAT(i.InvoiceDate, '%d %b %Y') END AS Day,
           CAST(ROUND(AVG(t.Rate), 2) AS DECIMAL(18,2)) AS Rate
    FROM PurchaseInvoiceMaster i JOIN PurchaseInvoiceTrans t ON t.PurchaseInvoiceId = i.PurchaseInvoiceId
    WHERE i.IsDeleted = 0 AND (EntityId = 0 OR i.EntityId = EntityId) AND t.PurchaseItemId = PurchaseItemId
      AND i.InvoiceDate >= DATE(FromDate) AND i.InvoiceDate <= DATE(ToDate) AND (SupplierId = '00000000-0000-0000-0000-000000000000' OR i.SupplierId = SupplierId)
    GROUP BY 1, CASE TimeType WHEN 1 THEN DATE_FORMAT(i.InvoiceDate, '%Y%m') WHEN 2 THEN YEAR(i.InvoiceDate) ELSE i.InvoiceDate END
    ORDER BY MIN(i.InvoiceDate);
END //

DROP PROCEDURE IF EXISTS GetPurchaseItemNames //
CREATE PROCEDURE GetPurchaseItemNames(IN EntityId INT)
BEGIN
    -- Items that have been invoiced, for the price trend filters.
    SELECT DISTINCT p.PurchaseItemID AS PurchaseItemId, p.ItemCode, p.ItemName FROM PurchaseInvoiceMaster i JOIN PurchaseInvoiceTrans t ON t.PurchaseInvoiceId = i.PurchaseInvoiceId
    JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId WHERE i.IsDeleted = 0 AND i.EntityId = EntityId ORDER BY p.ItemName;
END //

DROP PROCEDURE IF EXISTS GetPurchaseItemsPriceTrend //
CREATE PROCEDURE GetPurchaseItemsPriceTrend(IN EntityId INT)
BEGIN
    SELECT p.PurchaseItemID AS PurchaseItemId, p.ItemName, MIN(t.Rate) AS MinRate, MAX(t.Rate) AS MaxRate, ROUND(AVG(t.Rate), 2) AS AvgRate,
           (SELECT t2.Rate FROM PurchaseInvoiceTrans t2 JOIN PurchaseInvoiceMaster i2 ON i2.PurchaseInvoiceId = t2.PurchaseInvoiceId AND i2.IsDeleted = 0
            WHERE t2.PurchaseItemId = p.PurchaseItemID AND i2.EntityId = EntityId ORDER BY i2.InvoiceDate DESC LIMIT 1) AS LastRate
    FROM PurchaseInvoiceMaster i JOIN PurchaseInvoiceTrans t ON t.PurchaseInvoiceId = i.PurchaseInvoiceId JOIN PurchaseItemMaster p ON p.PurchaseItemID = t.PurchaseItemId
    WHERE i.IsDeleted = 0 AND i.EntityId = EntityId GROUP BY p.PurchaseItemID, p.ItemName ORDER BY p.ItemName;
END //

DROP PROCEDURE IF EXISTS GetPurchaseItemsPriceTrendSupplier //
CREATE PROCEDURE GetPurchaseItemsPriceTrendSupplier(IN EntityId INT, IN PurchaseItemId CHAR(36))
BEGIN
    SELECT i.SupplierId, c.CustomerName AS SupplierName, MIN(t.Rate) AS MinRate, MAX(t.Rate) AS MaxRate, ROUND(AVG(t.Rate), 2) AS AvgRate
    FROM PurchaseInvoiceMaster i JOIN PurchaseInvoiceTrans t ON t.PurchaseInvoiceId = i.PurchaseInvoiceId LEFT JOIN CustomerMaster c ON c.CustomerId = i.SupplierId
    WHERE i.IsDeleted = 0 AND i.EntityId = EntityId AND t.PurchaseItemId = PurchaseItemId GROUP BY i.SupplierId, c.CustomerName ORDER BY c.CustomerName;
END //

DROP PROCEDURE IF EXISTS GetItemParameter //
CREATE PROCEDURE GetItemParameter(IN PurchaseItemId CHAR(36))
BEGIN
    SELECT pp.PurchaseItemParameterId, pp.ItemParameter FROM PurchaseItemParameter pp WHERE pp.PurchaseItemID = PurchaseItemId ORDER BY pp.PurchaseItemParameterId;
END //

DELIMITER ;
