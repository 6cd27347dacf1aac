-- PurchaseItemMasterDataProvider: the purchase item master page with its types, categories,
-- groups, stores and department mapping. The provider passes every field of the request; each
-- procedure declares the ones it uses. "Id" is the key of the type, category, group or store row.
DELIMITER //

DROP PROCEDURE IF EXISTS FetchOrderNo //
CREATE PROCEDURE FetchOrderNo(IN PurchaseItemID CHAR(36))
BEGIN
    SELECT DISTINCT o.PurchaseOrderId, o.PONo, o.OrderDate, c.CustomerName AS SupplierName FROM PurchaseOrderTrans t
    JOIN PurchaseOrderMaster o ON o.PurchaseOrderId = t.PurchaseOrderId AND o.IsDeleted = 0 LEFT JOIN CustomerMaster c ON c.CustomerId = o.SupplierId
    WHERE t.PurchaseItemId = PurchaseItemID ORDER BY o.OrderDate DESC;
END //

DROP PROCEDURE IF EXISTS Fetch_ItemQualityPeraMapping //
CREATE PROCEDURE Fetch_ItemQualityPeraMapping(IN PurchaseItemID CHAR(36))
BEGIN
    SELECT pp.PurchaseItemParameterId, pp.PurchaseItemID, pp.ItemParameter FROM PurchaseItemParameter pp WHERE pp.PurchaseItemID = PurchaseItemID ORDER BY pp.PurchaseItemParameterId;
END //

DROP PROCEDURE IF EXISTS CheckPurchaseItemStockAndOrderExist //
CREATE PROCEDURE CheckPurchaseItemStockAndOrderExist(IN PurchaseItemID CHAR(36))
BEGIN
    SELECT (SELECT COUNT(*) FROM PurchaseOrderTrans t JOIN PurchaseOrderMaster o ON o.PurchaseOrderId = t.PurchaseOrderId AND o.IsDeleted = 0 WHERE t.PurchaseItemId = PurchaseItemID)
         + (SELECT COUNT(*) FROM GRNItem g WHERE g.PurchaseItemId = PurchaseItemID)
         + (SELECT COUNT(*) FROM PurchaseIndentTrans i JOIN PurchaseIndentMaster m ON m.IndentID = i.IndentID AND m.IsDeleted = 0 WHERE i.PurchaseItemId = PurchaseItemID);
END //

DROP PROCEDURE IF EXISTS Fetch_Supplier_Name_With_Filters //
CREATE PROCEDURE Fetch_Supplier_Name_With_Filters(IN EntityId INT, IN SearchText VARCHAR(200))
BEGIN
    SELECT c.CustomerId, c.CustomerName FROM CustomerMaster c WHERE c.EntityId = EntityId AND c.CustomerFlag = 'S' AND c.IsActive = 1
      AND (IFNULL(SearchText, '') = '' OR c.CustomerName LIKE CONCAT('%', SearchText, '%')) ORDER BY c.CustomerName;
END //

DROP PROCEDURE IF EXISTS Fetch_New_Customer_Or_Approval //
CREATE PROCEDURE Fetch_New_Customer_Or_Approval(IN EntityId INT)
BEGIN
    -- Suppliers of the entity that are not yet active, i.e. new and waiting for approval.
    SELECT COUNT(*) FROM CustomerMaster c WHERE c.EntityId = EntityId AND c.CustomerFlag = 'S' AND c.IsActive = 0;
END //

DROP PROCEDURE IF EXISTS Insert_Purchase_Item_master //
CREATE PROCEDURE Insert_Purchase_Item_master(IN EntityId INT, IN UserId BIGINT, IN PurchaseItemID CHAR(36), IN ItemName VARCHAR(300), IN ItemCode VARCHAR(100), IN ShortCode VARCHAR(50),
    IN PurchaseItemGroupId CHAR(36), IN PurchaseItemCategoryId CHAR(36), IN PurchaseItemTypeId CHAR(36), IN UOMId CHAR(36), IN SecondoryUOMId CHAR(36), IN ConversionRatio DECIMAL(18,4),
    IN MinStockLevel DECIMAL(18,3), IN MaxStockLevel DECIMAL(18,3), IN OrderLeadTime INT, IN MinOrderQty DECIMAL(18,3), IN Rate DECIMAL(18,2), IN StoreId CHAR(36), IN StoreLocation VARCHAR(200),
    IN Remarks VARCHAR(500), IN TariffCode VARCHAR(50), IN ShelfLife INT, IN PackingSize INT, IN ChargingMaterialType TINYINT(1), IN IsBOQ TINYINT(1), IN IsMoldingMaterial TINYINT(1),
    IN IsIssueAsConsumed TINYINT(1), IN IsNonConsumable TINYINT(1), IN IsSample TINYINT(1), IN MSDSFileName VARCHAR(300), IN IsActive TINYINT(1))
BEGIN
    INSERT INTO PurchaseItemMaster (PurchaseItemID, EntityId, ItemName, ItemCode, ShortCode, PurchaseItemGroupId, PurchaseItemCategoryId, PurchaseItemTypeId, UOMId, SecondoryUOMId,
        ConversionRatio, MinStockLevel, MaxStockLevel, OrderLeadTime, MinOrderQty, Rate, StoreId, StoreLocation, Remarks, TariffCode, ShelfLife, PackingSize, ChargingMaterialType,
        IsBOQ, IsMoldingMaterial, IsIssueAsConsumed, IsNonConsumable, IsSample, MSDSFileName, IsActive, CreatedBy)
    VALUES (IF(PurchaseItemID = '00000000-0000-0000-0000-000000000000', UUID(), PurchaseItemID), EntityId, ItemName, ItemCode, ShortCode, NULLIF(PurchaseItemGroupId, '00000000-0000-0000-0000-000000000000'),
        NULLIF(PurchaseItemCategoryId, '00000000-0000-0000-0000-000000000000'), NULLIF(PurchaseItemTypeId, '00000000-0000-0000-0000-000000000000'), NULLIF(UOMId, '00000000-0000-0000-0000-000000000000'), NULLIF(SecondoryUOMId, '00000000-0000-0000-0000-000000000000'),
        ConversionRatio, MinStockLevel, MaxStockLevel, OrderLeadTime, MinOrderQty, Rate, NULLIF(StoreId, '00000000-0000-0000-0000-000000000000'), StoreLocation, Remarks, TariffCode, ShelfLife, PackingSize,
        ChargingMaterialType, IsBOQ, IsMoldingMaterial, IsIssueAsConsumed, IsNonConsumable, IsSample, MSDSFileName, IsActive, UserId);
END //

DROP PROCEDURE IF EXISTS FetchLastEnteredItem //
CREATE PROCEDURE FetchLastEnteredItem(IN EntityId INT)
BEGIN
    SELECT p.PurchaseItemID, p.ItemCode, p.ItemName, p.ShortCode, p.CreatedOn FROM PurchaseItemMaster p WHERE p.EntityId = EntityId AND p.IsDeleted = 0
    ORDER BY p.CreatedOn DESC LIMIT 1;
END //

DROP PROCEDURE IF EXISTS Update_Purchase_Item_master //
CREATE PROCEDURE Update_Purchase_Item_master(IN PurchaseItemID CHAR(36), IN ItemName VARCHAR(300), IN ItemCode VARCHAR(100), IN ShortCode VARCHAR(50),
    IN PurchaseItemGroupId CHAR(36), IN PurchaseItemCategoryId CHAR(36), IN PurchaseItemTypeId CHAR(36), IN UOMId CHAR(36), IN SecondoryUOMId CHAR(36), IN ConversionRatio DECIMAL(18,4),
    IN MinStockLevel DECIMAL(18,3), IN MaxStockLevel DECIMAL(18,3), IN OrderLeadTime INT, IN MinOrderQty DECIMAL(18,3), IN Rate DECIMAL(18,2), IN StoreId CHAR(36), IN StoreLocation VARCHAR(200),
    IN Remarks VARCHAR(500), IN TariffCode VARCHAR(50), IN ShelfLife INT, IN PackingSize INT, IN ChargingMaterialType TINYINT(1), IN IsBOQ TINYINT(1), IN IsMoldingMaterial TINYINT(1),
    IN IsIssueAsConsumed TINYINT(1), IN IsNonConsumable TINYINT(1), IN IsSample TINYINT(1), IN MSDSFileName VARCHAR(300), IN IsActive TINYINT(1))
BEGIN
    UPDATE PurchaseItemMaster p SET p.ItemName = ItemName, p.ItemCode = ItemCode, p.ShortCode = ShortCode, p.PurchaseItemGroupId = NULLIF(PurchaseItemGroupId, '00000000-0000-0000-0000-000000000000'),
        p.PurchaseItemCategoryId = NULLIF(PurchaseItemCategoryId, '00000000-0000-0000-0000-000000000000'), p.PurchaseItemTypeId = NULLIF(PurchaseItemTypeId, '00000000-0000-0000-0000-000000000000'), p.UOMId = NULLIF(UOMId, '00000000-0000-0000-0000-000000000000'),
        p.SecondoryUOMId = NULLIF(SecondoryUOMId, '00000000-0000-0000-0000-000000000000'), p.ConversionRatio = ConversionRatio, p.MinStockLevel = MinStockLevel, p.MaxStockLevel = MaxStockLevel,
        p.OrderLeadTime = OrderLeadTime, p.MinOrderQty = MinOrderQty, p.Rate = Rate, p.StoreId = NULLIF(StoreId, '00000000-0000-0000-0000-000000000000'), p.StoreLocation = StoreLocation, p.Remarks = Remarks,
        p.TariffCode = TariffCode, p.ShelfLife = ShelfLife, p.PackingSize = PackingSize, p.ChargingMaterialType = ChargingMaterialType, p.IsBOQ = IsBOQ,
        p.IsMoldingMaterial = IsMoldingMaterial, p.IsIssueAsConsumed = IsIssueAsConsumed, p.IsNonConsumable = IsNonConsumable, p.IsSample = IsSample,
        p.MSDSFileName = IFNULL(MSDSFileName, p.MSDSFileName), p.IsActive = IsActive
    WHERE p.PurchaseItemID = PurchaseItemID AND p.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS Fetch_Store_Code //
CREATE PROCEDURE Fetch_Store_Code(IN EntityId INT)
BEGIN
    SELECT s.StoreId, s.StoreCode, s.StoreName FROM StoreMaster s WHERE s.EntityId = EntityId AND s.IsDeleted = 0 ORDER BY s.StoreCode;
END //

DROP PROCEDURE IF EXISTS Insert_Store_Details //
CREATE PROCEDURE Insert_Store_Details(IN EntityId INT, IN Id CHAR(36), IN Code VARCHAR(50), IN Name VARCHAR(200))
BEGIN
    INSERT INTO StoreMaster (StoreId, EntityId, StoreCode, StoreName) VALUES (IF(Id = '00000000-0000-0000-0000-000000000000', UUID(), Id), EntityId, Code, Name);
END //

DROP PROCEDURE IF EXISTS Update_Store_Details //
CREATE PROCEDURE Update_Store_Details(IN Id CHAR(36), IN Code VARCHAR(50), IN Name VARCHAR(200))
BEGIN
    UPDATE StoreMaster s SET s.StoreCode = Code, s.StoreName = Name WHERE s.StoreId = Id AND s.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS Delete_Store_Details //
CREATE PROCEDURE Delete_Store_Details(IN Id CHAR(36))
BEGIN
    UPDATE StoreMaster s SET s.IsDeleted = 1 WHERE s.StoreId = Id AND s.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS CheckItemCodeExist //
CREATE PROCEDURE CheckItemCodeExist(IN EntityId INT, IN ItemCode VARCHAR(100), IN PurchaseItemID CHAR(36))
BEGIN
    SELECT p.PurchaseItemID, p.ItemCode, p.ItemName FROM PurchaseItemMaster p
    WHERE p.EntityId = EntityId AND p.IsDeleted = 0 AND p.ItemCode = ItemCode AND p.PurchaseItemID <> PurchaseItemID;
END //

DROP PROCEDURE IF EXISTS CheckPurchaseItemShortCode //
CREATE PROCEDURE CheckPurchaseItemShortCode(IN EntityId INT, IN ShortCode VARCHAR(50), IN PurchaseItemID CHAR(36))
BEGIN
    SELECT COUNT(*) FROM PurchaseItemMaster p WHERE p.EntityId = EntityId AND p.IsDeleted = 0 AND p.ShortCode = ShortCode AND p.PurchaseItemID <> PurchaseItemID;
END //

DROP PROCEDURE IF EXISTS CheckItemNameExistOrNot //
CREATE PROCEDURE CheckItemNameExistOrNot(IN EntityId INT, IN ItemName VARCHAR(300), IN PurchaseItemID CHAR(36))
BEGIN
    SELECT p.PurchaseItemID, p.ItemCode, p.ItemName FROM PurchaseItemMaster p
    WHERE p.EntityId = EntityId AND p.IsDeleted = 0 AND p.ItemName = ItemName AND p.PurchaseItemID <> PurchaseItemID;
END //

DROP PROCEDURE IF EXISTS FetchMaxNumberUsingCategoryId //
CREATE PROCEDURE FetchMaxNumberUsingCategoryId(IN EntityId INT, IN PurchaseItemCategoryId CHAR(36))
BEGIN
    -- The next serial number for an item code of the category.
    SELECT c.CategoryCode, (SELECT COUNT(*) FROM PurchaseItemMaster p WHERE p.EntityId = EntityId AND p.PurchaseItemCategoryId = c.PurchaseItemCategoryId) + 1 AS MaxNumber
    FROM PurchaseItemCategoryMaster c WHERE c.PurchaseItemCategoryId = PurchaseItemCategoryId;
END //

DROP PROCEDURE IF EXISTS Insert_PurchaseItem_Type_Details //
CREATE PROCEDURE Insert_PurchaseItem_Type_Details(IN EntityId INT, IN UserId BIGINT, IN Id CHAR(36), IN Code VARCHAR(50), IN Name VARCHAR(200), IN ShortCode VARCHAR(50))
BEGIN
    INSERT INTO PurchaseItemTypeMaster (PurchaseItemTypeId, EntityId, TypeCode, TypeName, TypeShortCode, CreatedBy)
    VALUES (IF(Id = '00000000-0000-0000-0000-000000000000', UUID(), Id), EntityId, Code, Name, ShortCode, UserId);
END //

DROP PROCEDURE IF EXISTS Update_PurchaseItem_Type_Details //
CREATE PROCEDURE Update_PurchaseItem_Type_Details(IN Id CHAR(36), IN Code VARCHAR(50), IN Name VARCHAR(200), IN ShortCode VARCHAR(50))
BEGIN
    UPDATE PurchaseItemTypeMaster x SET x.TypeCode = Code, x.TypeName = Name, x.TypeShortCode = ShortCode WHERE x.PurchaseItemTypeId = Id;
END //

DROP PROCEDURE IF EXISTS ActiveInActicve_PurchaseItem_Type_Details //
CREATE PROCEDURE ActiveInActicve_PurchaseItem_Type_Details(IN Id CHAR(36), IN IsActive TINYINT(1))
BEGIN
    UPDATE PurchaseItemTypeMaster x SET x.IsActive = IsActive WHERE x.PurchaseItemTypeId = Id;
END //

DROP PROCEDURE IF EXISTS Insert_PurchaseItem_Category_Details //
CREATE PROCEDURE Insert_PurchaseItem_Category_Details(IN EntityId INT, IN UserId BIGINT, IN Id CHAR(36), IN Code VARCHAR(50), IN Name VARCHAR(200), IN ShortCode VARCHAR(50), IN PurchaseItemGroupId CHAR(36))
BEGIN
    INSERT INTO PurchaseItemCategoryMaster (PurchaseItemCategoryId, EntityId, CategoryCode, CategoryName, CategoryShortCode, CreatedBy, PurchaseItemGroupId)
    VALUES (IF(Id = '00000000-0000-0000-0000-000000000000', UUID(), Id), EntityId, Code, Name, ShortCode, UserId, NULLIF(PurchaseItemGroupId, '00000000-0000-0000-0000-000000000000'));
END //

DROP PROCEDURE IF EXISTS Update_PurchaseItem_Category_Details //
CREATE PROCEDURE Update_PurchaseItem_Category_Details(IN Id CHAR(36), IN Code VARCHAR(50), IN Name VARCHAR(200), IN ShortCode VARCHAR(50), IN PurchaseItemGroupId CHAR(36))
BEGIN
    UPDATE PurchaseItemCategoryMaster x SET x.CategoryCode = Code, x.CategoryName = Name, x.CategoryShortCode = ShortCode, x.PurchaseItemGroupId = NULLIF(PurchaseItemGroupId, '00000000-0000-0000-0000-000000000000') WHERE x.PurchaseItemCategoryId = Id;
END //

DROP PROCEDURE IF EXISTS ActiveInActicve_PurchaseItem_Category_Details //
CREATE PROCEDURE ActiveInActicve_PurchaseItem_Category_Details(IN Id CHAR(36), IN IsActive TINYINT(1))
BEGIN
    UPDATE PurchaseItemCategoryMaster x SET x.IsActive = IsActive WHERE x.PurchaseItemCategoryId = Id;
END //

DROP PROCEDURE IF EXISTS Insert_PurchaseItem_Group_Details //
CREATE PROCEDURE Insert_PurchaseItem_Group_Details(IN EntityId INT, IN UserId BIGINT, IN Id CHAR(36), IN Code VARCHAR(50), IN Name VARCHAR(200), IN ShortCode VARCHAR(50))
BEGIN
    INSERT INTO PurchaseItemGroupMaster (PurchaseItemGroupId, EntityId, GroupCode, GroupName, GroupShortCode, CreatedBy)
    VALUES (IF(Id = '00000000-0000-0000-0000-000000000000', UUID(), Id), EntityId, Code, Name, ShortCode, UserId);
END //

DROP PROCEDURE IF EXISTS Update_PurchaseItem_Group_Details //
CREATE PROCEDURE Update_PurchaseItem_Group_Details(IN Id CHAR(36), IN Code VARCHAR(50), IN Name VARCHAR(200), IN ShortCode VARCHAR(50))
BEGIN
    UPDATE PurchaseItemGroupMaster x SET x.GroupCode = Code, x.GroupName = Name, x.GroupShortCode = ShortCode WHERE x.PurchaseItemGroupId = Id;
END //

DROP PROCEDURE IF EXISTS ActiveInActicve_PurchaseItem_Group_Details //
CREATE PROCEDURE ActiveInActicve_PurchaseItem_Group_Details(IN Id CHAR(36), IN IsActive TINYINT(1))
BEGIN
    UPDATE PurchaseItemGroupMaster x SET x.IsActive = IsActive WHERE x.PurchaseItemGroupId = Id;
END //

DROP PROCEDURE IF EXISTS Fetch_All_PurchaseItem_Type_Details //
CREATE PROCEDURE Fetch_All_PurchaseItem_Type_Details(IN EntityId INT)
BEGIN
    SELECT t.PurchaseItemTypeId, t.TypeCode, t.TypeName, t.TypeShortCode, t.IsActive FROM PurchaseItemTypeMaster t WHERE t.EntityId = EntityId ORDER BY t.TypeName;
END //

DROP PROCEDURE IF EXISTS Fetch_ALL_PurchaseItem_Category_Details //
CREATE PROCEDURE Fetch_ALL_PurchaseItem_Category_Details(IN EntityId INT)
BEGIN
    SELECT c.PurchaseItemCategoryId, c.CategoryCode, c.CategoryName, c.CategoryShortCode, c.PurchaseItemGroupId, g.GroupName, c.IsActive
    FROM PurchaseItemCategoryMaster c LEFT JOIN PurchaseItemGroupMaster g ON g.PurchaseItemGroupId = c.PurchaseItemGroupId WHERE c.EntityId = EntityId ORDER BY c.CategoryName;
END //

DROP PROCEDURE IF EXISTS Fetch_All_PurchaseItem_Group_Details //
CREATE PROCEDURE Fetch_All_PurchaseItem_Group_Details(IN EntityId INT)
BEGIN
    SELECT g.PurchaseItemGroupId, g.GroupCode, g.GroupName, g.GroupShortCode, g.IsActive FROM PurchaseItemGroupMaster g WHERE g.EntityId = EntityId ORDER BY g.GroupName;
END //

DROP PROCEDURE IF EXISTS Fetch_Type_Code //
CREATE PROCEDURE Fetch_Type_Code(IN EntityId INT)
BEGIN
    SELECT COUNT(*) + 1 AS TypeCodeNo FROM PurchaseItemTypeMaster t WHERE t.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS fetch_CategoryCodeNo //
CREATE PROCEDURE fetch_CategoryCodeNo(IN EntityId INT)
BEGIN
    SELECT COUNT(*) + 1 AS CategoryCodeNo FROM PurchaseItemCategoryMaster c WHERE c.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS fetch_GroupCodeNo //
CREATE PROCEDURE fetch_GroupCodeNo(IN EntityId INT)
BEGIN
    SELECT COUNT(*) + 1 AS GroupCodeNo FROM PurchaseItemGroupMaster g WHERE g.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS Department_Insert //
CREATE PROCEDURE Department_Insert(IN PurchaseItemID CHAR(36), IN DepartmentId INT)
BEGIN
    INSERT IGNORE INTO PurchaseItemDepartment (PurchaseItemID, DepartmentId) VALUES (PurchaseItemID, DepartmentId);
END //

DROP PROCEDURE IF EXISTS Department_Update //
CREATE PROCEDURE Department_Update(IN DepartmentId INT, IN Name VARCHAR(200))
BEGIN
    UPDATE DepartmentMaster d SET d.DepartmentName = Name WHERE d.DepartmentId = DepartmentId;
END //

DROP PROCEDURE IF EXISTS FetchDepartmentMapped //
CREATE PROCEDURE FetchDepartmentMapped(IN PurchaseItemID CHAR(36))
BEGIN
    SELECT m.DepartmentId, d.DepartmentName FROM PurchaseItemDepartment m LEFT JOIN DepartmentMaster d ON d.DepartmentId = m.DepartmentId
    WHERE m.PurchaseItemID = PurchaseItemID ORDER BY d.DepartmentName;
END //

DROP PROCEDURE IF EXISTS Department_Delete //
CREATE PROCEDURE Department_Delete(IN PurchaseItemID CHAR(36), IN DepartmentId INT)
BEGIN
    DELETE m FROM PurchaseItemDepartment m WHERE m.PurchaseItemID = PurchaseItemID AND m.DepartmentId = DepartmentId;
END //

DROP PROCEDURE IF EXISTS GetMSDMFileName //
CREATE PROCEDURE GetMSDMFileName(IN PurchaseItemID CHAR(36))
BEGIN
    SELECT p.PurchaseItemID, p.MSDSFileName FROM PurchaseItemMaster p WHERE p.PurchaseItemID = PurchaseItemID;
END //

DELIMITER ;
