DELIMITER //

-- Items

DROP PROCEDURE IF EXISTS MasterUpload_CheckItemCodeExist //
CREATE PROCEDURE MasterUpload_CheckItemCodeExist(IN ItemCode VARCHAR(100))
BEGIN
    SELECT i.PurchaseItemID FROM PurchaseItemMaster i WHERE i.ItemCode = ItemCode AND i.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS MasterUpload_GetUOMId //
CREATE PROCEDURE MasterUpload_GetUOMId(IN UOM VARCHAR(50))
BEGIN
    SELECT u.UOMId AS UOMID FROM UOMMaster u WHERE u.UOM = UOM AND u.IsActive = 1;
END //

DROP PROCEDURE IF EXISTS MasterUpload_GetStoreId //
CREATE PROCEDURE MasterUpload_GetStoreId(IN StoreName VARCHAR(200), IN EntityId INT)
BEGIN
    SELECT s.StoreId FROM StoreMaster s WHERE s.StoreName = StoreName AND s.EntityId = EntityId AND s.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS MasterUpload_GetStoreMaxCode //
CREATE PROCEDURE MasterUpload_GetStoreMaxCode(IN EntityId INT)
BEGIN
    SELECT CONCAT('ST', LPAD(COUNT(*) + 1, 3, '0')) AS Code FROM StoreMaster s WHERE s.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS MasterUpload_InsertStore //
CREATE PROCEDURE MasterUpload_InsertStore(IN StoreId CHAR(36), IN Code VARCHAR(50), IN StoreName VARCHAR(200), IN CreatedBy INT, IN EntityId INT)
BEGIN
    INSERT INTO StoreMaster (StoreId, StoreCode, StoreName, EntityId) VALUES (StoreId, Code, StoreName, EntityId);
END //

DROP PROCEDURE IF EXISTS MasterUpload_GetPurchaseItemTypeId //
CREATE PROCEDURE MasterUpload_GetPurchaseItemTypeId(IN ItemType VARCHAR(100))
BEGIN
    SELECT t.PurchaseItemTypeId FROM PurchaseItemTypeMaster t WHERE t.TypeName = ItemType AND t.IsActive = 1;
END //

DROP PROCEDURE IF EXISTS MasterUpload_CheckPurchaseItemTypeIsDeleted //
CREATE PROCEDURE MasterUpload_CheckPurchaseItemTypeIsDeleted(IN ItemType VARCHAR(100))
BEGIN
    SELECT t.PurchaseItemTypeId FROM PurchaseItemTypeMaster t WHERE t.TypeName = ItemType AND t.IsActive = 0;
END //

DROP PROCEDURE IF EXISTS MasterUpload_GetPurchaseItemCategoryId //
CREATE PROCEDURE MasterUpload_GetPurchaseItemCategoryId(IN CategoryName VARCHAR(100))
BEGIN
    SELECT c.PurchaseItemCategoryId, c.PurchaseItemGroupId AS PurchaseItemGroupID FROM PurchaseItemCategoryMaster c
    WHERE c.CategoryName = CategoryName AND c.IsActive = 1;
END //

DROP PROCEDURE IF EXISTS MasterUpload_CheckPurchaseItemCategoryIsDeleted //
CREATE PROCEDURE MasterUpload_CheckPurchaseItemCategoryIsDeleted(IN CategoryName VARCHAR(100))
BEGIN
    SELECT c.PurchaseItemCategoryId FROM PurchaseItemCategoryMaster c WHERE c.CategoryName = CategoryName AND c.IsActive = 0;
END //

DROP PROCEDURE IF EXISTS MasterUpload_ItemMasterInsert //
CREATE PROCEDURE MasterUpload_ItemMasterInsert(IN PurchaseItemID CHAR(36), IN ItemName VARCHAR(300), IN ItemCode VARCHAR(100), IN ShortCode VARCHAR(50),
    IN UOMId CHAR(36), IN ItemParameters VARCHAR(500), IN ISCHARGE TINYINT, IN ISBOQ TINYINT, IN ISMoldingMaterial TINYINT, IN Remark VARCHAR(500),
    IN MinStockLevel DOUBLE, IN MaxStockLevel DOUBLE, IN MinOrderQty DOUBLE, IN OrderLeadTime INT, IN PackingSize VARCHAR(100), IN StoreId CHAR(36),
    IN ToleranceOn INT, IN ToleranceType INT, IN Tolerance DOUBLE, IN HSNCode VARCHAR(50), IN PurchaseItemTypeId CHAR(36),
    IN PurchaseItemGroupId CHAR(36), IN PurchaseItemCategoryId CHAR(36), IN CreatedBy INT, IN EntityId INT, IN PlantId INT)
BEGIN
    DECLARE vEmpty CHAR(36) DEFAULT '00000000-0000-0000-0000-000000000000';
    INSERT INTO PurchaseItemMaster (PurchaseItemID, EntityId, ItemCode, ItemName, ShortCode, ItemParameters, UOMId, StoreId, PurchaseItemTypeId,
        PurchaseItemGroupId, PurchaseItemCategoryId, ChargingMaterialType, IsBOQ, IsMoldingMaterial, Remarks, MinStockLevel, MaxStockLevel, MinOrderQty,
        OrderLeadTime, PackingSize, ToleranceOn, ToleranceType, Tolerance, TariffCode, PlantId, CreatedBy)
    VALUES (IF(PurchaseItemID = vEmpty, UUID(), PurchaseItemID), EntityId, ItemCode, ItemName, ShortCode, ItemParameters, NULLIF(UOMId, vEmpty),
        NULLIF(StoreId, vEmpty), NULLIF(PurchaseItemTypeId, vEmpty), NULLIF(PurchaseItemGroupId, vEmpty), NULLIF(PurchaseItemCategoryId, vEmpty),
        ISCHARGE, ISBOQ, ISMoldingMaterial, Remark, MinStockLevel, MaxStockLevel, MinOrderQty, OrderLeadTime, IF(PackingSize REGEXP '^[0-9]+$', PackingSize, 0), ToleranceOn,
        ToleranceType, Tolerance, HSNCode, PlantId, CreatedBy);
END //

DROP PROCEDURE IF EXISTS MasterUpload_ItemMasterUpdate //
CREATE PROCEDURE MasterUpload_ItemMasterUpdate(IN PurchaseItemID CHAR(36), IN ItemName VARCHAR(300), IN ItemCode VARCHAR(100), IN ShortCode VARCHAR(50),
    IN UOMId CHAR(36), IN ItemParameters VARCHAR(500), IN ISCHARGE TINYINT, IN ISBOQ TINYINT, IN ISMoldingMaterial TINYINT, IN Remark VARCHAR(500),
    IN MinStockLevel DOUBLE, IN MaxStockLevel DOUBLE, IN MinOrderQty DOUBLE, IN OrderLeadTime INT, IN PackingSize VARCHAR(100), IN StoreId CHAR(36),
    IN ToleranceOn INT, IN ToleranceType INT, IN Tolerance DOUBLE, IN HSNCode VARCHAR(50), IN PurchaseItemTypeId CHAR(36),
    IN PurchaseItemGroupId CHAR(36), IN PurchaseItemCategoryId CHAR(36), IN CreatedBy INT, IN EntityId INT, IN PlantId INT)
BEGIN
    DECLARE vEmpty CHAR(36) DEFAULT '00000000-0000-0000-0000-000000000000';
    UPDATE PurchaseItemMaster i
    SET i.ItemName = ItemName, i.ItemCode = ItemCode, i.ShortCode = ShortCode, i.ItemParameters = ItemParameters, i.UOMId = NULLIF(UOMId, vEmpty),
        i.StoreId = NULLIF(StoreId, vEmpty), i.PurchaseItemTypeId = NULLIF(PurchaseItemTypeId, vEmpty),
        i.PurchaseItemGroupId = NULLIF(PurchaseItemGroupId, vEmpty), i.PurchaseItemCategoryId = NULLIF(PurchaseItemCategoryId, vEmpty),
        i.ChargingMaterialType = ISCHARGE, i.IsBOQ = ISBOQ, i.IsMoldingMaterial = ISMoldingMaterial, i.Remarks = Remark, i.MinStockLevel = MinStockLevel,
        i.MaxStockLevel = MaxStockLevel, i.MinOrderQty = MinOrderQty, i.OrderLeadTime = OrderLeadTime, i.PackingSize = IF(PackingSize REGEXP '^[0-9]+$', PackingSize, 0),
        i.ToleranceOn = ToleranceOn, i.ToleranceType = ToleranceType, i.Tolerance = Tolerance, i.TariffCode = HSNCode,
        i.ModifiedBy = CreatedBy, i.ModifiedOn = NOW()
    WHERE i.PurchaseItemID = PurchaseItemID;
END //

DROP PROCEDURE IF EXISTS MasterUpload_GetLastInsertedPurchaseItemId //
CREATE PROCEDURE MasterUpload_GetLastInsertedPurchaseItemId(IN ItemCode VARCHAR(100))
BEGIN
    SELECT i.PurchaseItemID FROM PurchaseItemMaster i WHERE i.ItemCode = ItemCode AND i.IsDeleted = 0 ORDER BY i.CreatedOn DESC LIMIT 1;
END //

DROP PROCEDURE IF EXISTS MasterUpload_InsertInventoryDetails //
CREATE PROCEDURE MasterUpload_InsertInventoryDetails(IN PurchaseItemID CHAR(36), IN EntityId INT)
BEGIN
    INSERT IGNORE INTO InventoryDetails (PurchaseItemID, EntityId) VALUES (PurchaseItemID, EntityId);
END //

DROP PROCEDURE IF EXISTS MasterUpload_DeletePurchaseCompanyMappingByCompany //
CREATE PROCEDURE MasterUpload_DeletePurchaseCompanyMappingByCompany(IN PurchaseItemID CHAR(36), IN EntityId INT)
BEGIN
    DELETE m FROM PurchaseCompanyMapping m WHERE m.PurchaseItemID = PurchaseItemID AND m.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS MasterUpload_InsertPurchaseCompanyMapping //
CREATE PROCEDURE MasterUpload_InsertPurchaseCompanyMapping(IN PurchaseItemID CHAR(36), IN EntityId INT)
BEGIN
    INSERT INTO PurchaseCompanyMapping (PurchaseItemID, EntityId) VALUES (PurchaseItemID, EntityId);
END //

-- Customers and suppliers

DROP PROCEDURE IF EXISTS MasterUpload_CheckCustomerNameExists //
CREATE PROCEDURE MasterUpload_CheckCustomerNameExists(IN CustomerName VARCHAR(300), IN EntityId INT)
BEGIN
    SELECT c.CustomerId AS CustomerID, c.CustomerFlag FROM CustomerMaster c WHERE c.CustomerName = CustomerName AND c.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS MasterUpload_GetCustomerTypeId //
CREATE PROCEDURE MasterUpload_GetCustomerTypeId(IN TypeName VARCHAR(200), IN EntityId INT)
BEGIN
    SELECT t.CustomerTypeId FROM CustomerTypeMaster t WHERE t.TypeName = TypeName AND t.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS MasterUpload_GetCustomerCategoryId //
CREATE PROCEDURE MasterUpload_GetCustomerCategoryId(IN CategoryName VARCHAR(200), IN EntityId INT)
BEGIN
    SELECT c.CustomerCategoryId FROM CustomerCategoryMaster c WHERE c.CategoryName = CategoryName AND c.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS MasterUpload_GetCustomerGroupId //
CREATE PROCEDURE MasterUpload_GetCustomerGroupId(IN GroupName VARCHAR(200), IN EntityId INT)
BEGIN
    SELECT g.CustomerGroupId FROM CustomerGroupMaster g WHERE g.GroupName = GroupName AND g.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS MasterUpload_InsertCustomerGroup //
CREATE PROCEDURE MasterUpload_InsertCustomerGroup(IN CustomerGroupId CHAR(36), IN GroupName VARCHAR(200), IN GroupCode VARCHAR(50), IN CreatedBy INT, IN EntityId INT)
BEGIN
    INSERT INTO CustomerGroupMaster (CustomerGroupId, EntityId, GroupCode, GroupName) VALUES (CustomerGroupId, EntityId, GroupCode, GroupName);
END //

DROP PROCEDURE IF EXISTS MasterUpload_GetUnderLedgerId //
CREATE PROCEDURE MasterUpload_GetUnderLedgerId(IN LedgerGroupName VARCHAR(200))
BEGIN
    SELECT l.LedgerGroupId FROM LedgerGroup l WHERE l.LedgerGroupName = LedgerGroupName ORDER BY l.LedgerGroupId LIMIT 1;
END //

DROP PROCEDURE IF EXISTS MasterUpload_CustomerMasterInsert //
CREATE PROCEDURE MasterUpload_CustomerMasterInsert(IN CustomerID CHAR(36), IN CustomerName VARCHAR(300), IN CustomerFlag VARCHAR(1),
    IN CustomerTypeId CHAR(36), IN CustomerCategoryId CHAR(36), IN CustomerGroupId CHAR(36), IN VendorCode VARCHAR(100), IN CustomerCode VARCHAR(100),
    IN TAXNo1 VARCHAR(50), IN TAXNo2 VARCHAR(50), IN TAXNo3 VARCHAR(50), IN TAXNo4 VARCHAR(50), IN TAXNo5 VARCHAR(50), IN GSTIN VARCHAR(20),
    IN PaymentTerms INT, IN `Range` VARCHAR(100), IN Division VARCHAR(100), IN Commissionarate VARCHAR(100), IN OpeningBalance DOUBLE,
    IN UnderLedgerId INT, IN CreatedBy INT, IN EntityId INT, IN PlantId INT)
BEGIN
    DECLARE vEmpty CHAR(36) DEFAULT '00000000-0000-0000-0000-000000000000';
    INSERT INTO CustomerMaster (CustomerId, EntityId, PlantId, CustomerFlag, CustomerName, CustomerCode, VendorCode, CustomerTypeId, CustomerCategoryId,
        CustomerGroupId, GST, TAXNo1, TAXNo2, TAXNo3, TAXNo4, TAXNo5, ExciseRange, Division, Commissionarate, OpeningBalance, PaymentTermsInDays,
        LedgerGroupId, CreatedBy)
    VALUES (CustomerID, EntityId, PlantId, CustomerFlag, CustomerName, CustomerCode, VendorCode, NULLIF(CustomerTypeId, vEmpty),
        NULLIF(CustomerCategoryId, vEmpty), NULLIF(CustomerGroupId, vEmpty), GSTIN, TAXNo1, TAXNo2, TAXNo3, TAXNo4, TAXNo5, `Range`, Division,
        Commissionarate, OpeningBalance, PaymentTerms, NULLIF(UnderLedgerId, 0), CreatedBy);
END //

DROP PROCEDURE IF EXISTS MasterUpload_CustomerMasterUpdate //
CREATE PROCEDURE MasterUpload_CustomerMasterUpdate(IN CustomerID CHAR(36), IN CustomerName VARCHAR(300), IN CustomerFlag VARCHAR(1),
    IN CustomerTypeId CHAR(36), IN CustomerCategoryId CHAR(36), IN CustomerGroupId CHAR(36), IN VendorCode VARCHAR(100), IN CustomerCode VARCHAR(100),
    IN TAXNo1 VARCHAR(50), IN TAXNo2 VARCHAR(50), IN TAXNo3 VARCHAR(50), IN TAXNo4 VARCHAR(50), IN TAXNo5 VARCHAR(50), IN GSTIN VARCHAR(20),
    IN PaymentTerms INT, IN `Range` VARCHAR(100), IN Division VARCHAR(100), IN Commissionarate VARCHAR(100), IN OpeningBalance DOUBLE,
    IN UnderLedgerId INT, IN CreatedBy INT, IN EntityId INT, IN PlantId INT)
BEGIN
    DECLARE vEmpty CHAR(36) DEFAULT '00000000-0000-0000-0000-000000000000';
    UPDATE CustomerMaster c
    SET c.CustomerName = CustomerName, c.CustomerCode = CustomerCode, c.VendorCode = VendorCode, c.CustomerTypeId = NULLIF(CustomerTypeId, vEmpty),
        c.CustomerCategoryId = NULLIF(CustomerCategoryId, vEmpty), c.CustomerGroupId = NULLIF(CustomerGroupId, vEmpty), c.GST = GSTIN,
        c.TAXNo1 = TAXNo1, c.TAXNo2 = TAXNo2, c.TAXNo3 = TAXNo3, c.TAXNo4 = TAXNo4, c.TAXNo5 = TAXNo5, c.ExciseRange = `Range`, c.Division = Division,
        c.Commissionarate = Commissionarate, c.OpeningBalance = OpeningBalance, c.PaymentTermsInDays = PaymentTerms,
        c.LedgerGroupId = NULLIF(UnderLedgerId, 0), c.ModifiedBy = CreatedBy, c.ModifiedOn = NOW()
    WHERE c.CustomerId = CustomerID;
END //

DROP PROCEDURE IF EXISTS MasterUpload_InsertPlantCustomerMapping //
CREATE PROCEDURE MasterUpload_InsertPlantCustomerMapping(IN CustomerID CHAR(36), IN PlantIds VARCHAR(500))
BEGIN
    INSERT IGNORE INTO PlantCustomerMapping (CustomerId, PlantId)
    SELECT CustomerID, p.PlantId FROM PlantMaster p WHERE FIND_IN_SET(p.PlantId, PlantIds) > 0;
END //

DROP PROCEDURE IF EXISTS MasterUpload_DeleteCustomerCompanyMapping //
CREATE PROCEDURE MasterUpload_DeleteCustomerCompanyMapping(IN CustomerID CHAR(36), IN EntityId INT)
BEGIN
    DELETE m FROM CustomerCompanyMapping m WHERE m.CustomerId = CustomerID AND m.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS MasterUpload_InsertCustomerCompanyMapping //
CREATE PROCEDURE MasterUpload_InsertCustomerCompanyMapping(IN CustomerID CHAR(36), IN EntityId INT)
BEGIN
    INSERT INTO CustomerCompanyMapping (CustomerId, EntityId) VALUES (CustomerID, EntityId);
END //

DROP PROCEDURE IF EXISTS MasterUpload_GetCityId //
CREATE PROCEDURE MasterUpload_GetCityId(IN CityName VARCHAR(200))
BEGIN
    SELECT c.CityId AS CityID FROM CityMaster c WHERE c.CityName = CityName;
END //

DROP PROCEDURE IF EXISTS MasterUpload_CheckAddressExists //
CREATE PROCEDURE MasterUpload_CheckAddressExists(IN CustomerID CHAR(36), IN Street VARCHAR(500), IN Area VARCHAR(300), IN CityId INT, IN CustomerFlag VARCHAR(1))
BEGIN
    SELECT a.LocationId AS AddressId FROM CustomerAddress a JOIN CustomerMaster c ON c.CustomerId = a.CustomerId
    WHERE a.CustomerId = CustomerID AND a.Street = Street AND IFNULL(a.Area, '') = IFNULL(Area, '') AND a.CityId = CityId AND c.CustomerFlag = CustomerFlag;
END //

DROP PROCEDURE IF EXISTS MasterUpload_CustomerAddressMasterInsert //
CREATE PROCEDURE MasterUpload_CustomerAddressMasterInsert(IN AddressId CHAR(36), IN CustomerID CHAR(36), IN Street VARCHAR(500), IN Area VARCHAR(300),
    IN CityId INT, IN Pincode VARCHAR(20), IN CreatedBy INT)
BEGIN
    INSERT INTO CustomerAddress (LocationId, CustomerId, Street, Area, CityId, Pincode) VALUES (AddressId, CustomerID, Street, Area, CityId, NULLIF(Pincode, ''));
END //

DROP PROCEDURE IF EXISTS MasterUpload_CustomerAddressMasterUpdate //
CREATE PROCEDURE MasterUpload_CustomerAddressMasterUpdate(IN AddressId CHAR(36), IN CustomerID CHAR(36), IN Street VARCHAR(500), IN Area VARCHAR(300),
    IN CityId INT, IN Pincode VARCHAR(20), IN CreatedBy INT)
BEGIN
    UPDATE CustomerAddress a SET a.Street = Street, a.Area = Area, a.CityId = CityId, a.Pincode = NULLIF(Pincode, '') WHERE a.LocationId = AddressId;
END //

DROP PROCEDURE IF EXISTS MasterUpload_CheckContactExists //
CREATE PROCEDURE MasterUpload_CheckContactExists(IN CustomerID CHAR(36), IN PersonName VARCHAR(200), IN Department VARCHAR(200), IN Designation VARCHAR(200),
    IN CustomerFlag VARCHAR(1))
BEGIN
    SELECT k.ContactId FROM CustomerContact k JOIN CustomerMaster c ON c.CustomerId = k.CustomerId
    WHERE k.CustomerId = CustomerID AND k.PersonName = PersonName AND IFNULL(k.Department, '') = IFNULL(Department, '')
      AND IFNULL(k.Designation, '') = IFNULL(Designation, '') AND c.CustomerFlag = CustomerFlag;
END //

DROP PROCEDURE IF EXISTS MasterUpload_CustomerContactMasterInsert //
CREATE PROCEDURE MasterUpload_CustomerContactMasterInsert(IN ContactId CHAR(36), IN CustomerID CHAR(36), IN PersonName VARCHAR(200), IN ContactNo VARCHAR(50),
    IN Email VARCHAR(200), IN Department VARCHAR(200), IN Designation VARCHAR(200))
BEGIN
    INSERT INTO CustomerContact (ContactId, CustomerId, PersonName, Department, Designation, Email, ContactNo)
    VALUES (ContactId, CustomerID, PersonName, Department, Designation, Email, ContactNo);
END //

DROP PROCEDURE IF EXISTS MasterUpload_CustomerContactMasterUpdate //
CREATE PROCEDURE MasterUpload_CustomerContactMasterUpdate(IN ContactId CHAR(36), IN CustomerID CHAR(36), IN PersonName VARCHAR(200), IN ContactNo VARCHAR(50),
    IN Email VARCHAR(200), IN Department VARCHAR(200), IN Designation VARCHAR(200))
BEGIN
    UPDATE CustomerContact k SET k.PersonName = PersonName, k.Department = Department, k.Designation = Designation, k.Email = Email, k.ContactNo = ContactNo
    WHERE k.ContactId = ContactId;
END //

-- Castings and patterns

DROP PROCEDURE IF EXISTS MasterUpload_CheckCastingCodeAndMetalNameExist //
CREATE PROCEDURE MasterUpload_CheckCastingCodeAndMetalNameExist(IN CastingCode VARCHAR(100), IN MetalName VARCHAR(200), IN EntityId INT)
BEGIN
    SELECT c.CastingId AS castingID, m.MetalId AS metalid
    FROM CastingMaster c JOIN MetalCastingMapping mc ON mc.CastingId = c.CastingId JOIN MetalMaster m ON m.MetalId = mc.MetalId
    WHERE c.CastingCode = CastingCode AND m.MetalName = MetalName AND c.EntityId = EntityId AND c.IsDelete = 0;
END //

DROP PROCEDURE IF EXISTS MasterUpload_GetPatternIdByPatternCode //
CREATE PROCEDURE MasterUpload_GetPatternIdByPatternCode(IN PatternCode VARCHAR(100), IN EntityId INT)
BEGIN
    SELECT p.PatternId FROM PatternMaster p WHERE p.PatternCode = PatternCode AND p.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS MasterUpload_GetMetalIdByMetalName //
CREATE PROCEDURE MasterUpload_GetMetalIdByMetalName(IN MetalName VARCHAR(200), IN EntityId INT)
BEGIN
    SELECT m.MetalId AS MetalID FROM MetalMaster m WHERE m.MetalName = MetalName AND m.EntityId = EntityId AND m.IsDelete = 0;
END //

DROP PROCEDURE IF EXISTS MasterUpload_GetComponentIdByName //
CREATE PROCEDURE MasterUpload_GetComponentIdByName(IN ComponentName VARCHAR(100), IN EntityId INT)
BEGIN
    SELECT c.PurchaseItemCategoryId AS ComponentID FROM PurchaseItemCategoryMaster c WHERE c.CategoryName = ComponentName AND c.EntityId = EntityId AND c.IsActive = 1;
END //

DROP PROCEDURE IF EXISTS MasterUpload_CastingMasterInsert //
CREATE PROCEDURE MasterUpload_CastingMasterInsert(IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN CastingCode VARCHAR(100), IN PatternCode VARCHAR(100),
    IN MetalId BIGINT, IN Remarks VARCHAR(500), IN Priority INT, IN GrossWeight DOUBLE, IN AfterFettlingWeight DOUBLE, IN RoughMachiningWeight DOUBLE,
    IN AfterMachiningWeight DOUBLE, IN SafetyStock DOUBLE, IN CastingDwgNo VARCHAR(100), IN RoughMachiningDrawing VARCHAR(100),
    IN FullMachiningDrawing VARCHAR(100), IN ToleranceOn INT, IN ToleranceType INT, IN Tolerance DOUBLE, IN PurchaseItemCategoryId CHAR(36),
    IN HSNCode VARCHAR(50), IN IsForging INT, IN CreatedBy INT, IN EntityId INT, IN PlantId INT)
BEGIN
    IF EXISTS (SELECT 1 FROM PatternMaster p WHERE p.PatternCode = PatternCode AND p.EntityId = EntityId) THEN
        SELECT -3 AS Result;
    ELSE
        INSERT INTO CastingMaster (CastingId, CastingCode, CastingName, MetalId, DrawingNo, RoughMachiningDrawing, FullMachiningDrawing, GrossWeight,
            NetWeight, RoughMachiningWeight, AfterMachiningWeight, SafetyStock, Priority, ToleranceOn, ToleranceType, Tolerance, PurchaseItemCategoryId,
            HSNCode, IsForging, Remarks, EntityId, PlantId, CreatedBy)
        VALUES (CastingId, CastingCode, CastingName, MetalId, CastingDwgNo, RoughMachiningDrawing, FullMachiningDrawing, GrossWeight, AfterFettlingWeight,
            RoughMachiningWeight, AfterMachiningWeight, SafetyStock, Priority, ToleranceOn, ToleranceType, Tolerance,
            NULLIF(PurchaseItemCategoryId, '00000000-0000-0000-0000-000000000000'), HSNCode, IsForging, Remarks, EntityId, PlantId, CreatedBy);
        INSERT INTO PatternMaster (PatternId, PatternCode, CastingId, EntityId, CreatedBy) VALUES (UUID(), PatternCode, CastingId, EntityId, CreatedBy);
        UPDATE CastingMaster c JOIN PatternMaster p ON p.CastingId = c.CastingId SET c.PatternId = p.PatternId WHERE c.CastingId = CastingId;
        INSERT INTO MetalCastingMapping (CastingId, MetalId, NetWeight) VALUES (CastingId, MetalId, AfterFettlingWeight);
        INSERT IGNORE INTO CastingPlantMapping (CastingId, PlantId) VALUES (CastingId, PlantId);
        SELECT 1 AS Result;
    END IF;
END //

DROP PROCEDURE IF EXISTS MasterUpload_CastingMasterUpdate //
CREATE PROCEDURE MasterUpload_CastingMasterUpdate(IN CastingId CHAR(36), IN CastingName VARCHAR(200), IN CastingCode VARCHAR(100), IN PatternCode VARCHAR(100),
    IN MetalId BIGINT, IN Remarks VARCHAR(500), IN Priority INT, IN GrossWeight DOUBLE, IN AfterFettlingWeight DOUBLE, IN RoughMachiningWeight DOUBLE,
    IN AfterMachiningWeight DOUBLE, IN SafetyStock DOUBLE, IN CastingDwgNo VARCHAR(100), IN RoughMachiningDrawing VARCHAR(100),
    IN FullMachiningDrawing VARCHAR(100), IN ToleranceOn INT, IN ToleranceType INT, IN Tolerance DOUBLE, IN PurchaseItemCategoryId CHAR(36),
    IN HSNCode VARCHAR(50), IN IsForging INT, IN CreatedBy INT, IN EntityId INT, IN PlantId INT)
BEGIN
    UPDATE CastingMaster c
    SET c.CastingName = CastingName, c.MetalId = MetalId, c.DrawingNo = CastingDwgNo, c.RoughMachiningDrawing = RoughMachiningDrawing,
        c.FullMachiningDrawing = FullMachiningDrawing, c.GrossWeight = GrossWeight, c.NetWeight = AfterFettlingWeight,
        c.RoughMachiningWeight = RoughMachiningWeight, c.AfterMachiningWeight = AfterMachiningWeight, c.SafetyStock = SafetyStock, c.Priority = Priority,
        c.ToleranceOn = ToleranceOn, c.ToleranceType = ToleranceType, c.Tolerance = Tolerance,
        c.PurchaseItemCategoryId = NULLIF(PurchaseItemCategoryId, '00000000-0000-0000-0000-000000000000'), c.HSNCode = HSNCode, c.IsForging = IsForging,
        c.Remarks = Remarks, c.UpdatedBy = CreatedBy, c.UpdatedOn = NOW()
    WHERE c.CastingId = CastingId;
    UPDATE MetalCastingMapping mc SET mc.NetWeight = AfterFettlingWeight WHERE mc.CastingId = CastingId AND mc.MetalId = MetalId;
    INSERT IGNORE INTO CastingPlantMapping (CastingId, PlantId) VALUES (CastingId, PlantId);
END //

DROP PROCEDURE IF EXISTS MasterUpload_CheckPatternCustomerMappingExists //
CREATE PROCEDURE MasterUpload_CheckPatternCustomerMappingExists(IN PatternId CHAR(36), IN CustomerID CHAR(36))
BEGIN
    SELECT m.PatternId, m.CustomerId FROM CustomerPatternMapping m WHERE m.PatternId = PatternId AND m.CustomerId = CustomerID;
END //

DROP PROCEDURE IF EXISTS MasterUpload_InsertCustomerPatternMapping //
CREATE PROCEDURE MasterUpload_InsertCustomerPatternMapping(IN PatternId CHAR(36), IN CustomerID CHAR(36))
BEGIN
    INSERT IGNORE INTO CustomerPatternMapping (CustomerId, PatternId, EntityId)
    SELECT CustomerID, p.PatternId, p.EntityId FROM PatternMaster p WHERE p.PatternId = PatternId;
END //

-- Opening casting stock

DROP PROCEDURE IF EXISTS MasterUpload_CheckCastingCodeExistsByEntity //
CREATE PROCEDURE MasterUpload_CheckCastingCodeExistsByEntity(IN CastingCode VARCHAR(100), IN EntityId INT)
BEGIN
    SELECT c.CastingId AS CastingID FROM CastingMaster c WHERE c.CastingCode = CastingCode AND c.EntityId = EntityId AND c.IsDelete = 0;
END //

DROP PROCEDURE IF EXISTS MasterUpload_CheckCastingPlantMapping //
CREATE PROCEDURE MasterUpload_CheckCastingPlantMapping(IN CastingCode VARCHAR(100), IN EntityId INT, IN PlantId INT)
BEGIN
    SELECT c.CastingId AS CastingID, m.PlantId FROM CastingMaster c JOIN CastingPlantMapping m ON m.CastingId = c.CastingId
    WHERE c.CastingCode = CastingCode AND c.EntityId = EntityId AND m.PlantId = PlantId AND c.IsDelete = 0;
END //

DROP PROCEDURE IF EXISTS MasterUpload_CheckMetalCastingMapping //
CREATE PROCEDURE MasterUpload_CheckMetalCastingMapping(IN MetalId BIGINT, IN CastingId CHAR(36))
BEGIN
    SELECT COUNT(*) AS cnt FROM MetalCastingMapping m WHERE m.MetalId = MetalId AND m.CastingId = CastingId;
END //

DROP PROCEDURE IF EXISTS MasterUpload_GetProcessIdByProcessName //
CREATE PROCEDURE MasterUpload_GetProcessIdByProcessName(IN ProcessName VARCHAR(200))
BEGIN
    SELECT p.ProcessId FROM ProcessMaster p WHERE p.ProcessName = ProcessName AND p.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS MasterUpload_GetCastingNetWeight //
CREATE PROCEDURE MasterUpload_GetCastingNetWeight(IN CastingId CHAR(36), IN MetalId BIGINT)
BEGIN
    SELECT m.NetWeight AS CastingNetWeight FROM MetalCastingMapping m WHERE m.CastingId = CastingId AND m.MetalId = MetalId;
END //

DROP PROCEDURE IF EXISTS MasterUpload_CheckProductionBatchExists //
CREATE PROCEDURE MasterUpload_CheckProductionBatchExists(IN HeatNo VARCHAR(50), IN EntityId INT)
BEGIN
    SELECT b.BatchId AS BatchID, b.MetalId AS MetalID FROM ProductionBatch b WHERE b.HeatNo = HeatNo AND b.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS MasterUpload_CreateProductionBatch //
CREATE PROCEDURE MasterUpload_CreateProductionBatch(IN HeatNo VARCHAR(50), IN MetalId BIGINT, IN HeatDate DATETIME, IN PlantId INT, IN EntityId INT, IN CreatedBy INT)
BEGIN
    INSERT INTO ProductionBatch (BatchNo, HeatNo, MetalId, ProductionDate, PlantId, EntityId, CreatedBy) VALUES (HeatNo, HeatNo, MetalId, HeatDate, PlantId, EntityId, CreatedBy);
    SELECT LAST_INSERT_ID() AS BatchID;
END //

DROP PROCEDURE IF EXISTS MasterUpload_UpdateProductionBatchManualFlag //
CREATE PROCEDURE MasterUpload_UpdateProductionBatchManualFlag(IN BatchId BIGINT)
BEGIN
    UPDATE ProductionBatch b SET b.IsManual = 1 WHERE b.BatchId = BatchId;
END //

DROP PROCEDURE IF EXISTS MasterUpload_GetOrCreateSandTypeId //
CREATE PROCEDURE MasterUpload_GetOrCreateSandTypeId(IN CastingId CHAR(36), IN EntityId INT, IN CreatedBy INT)
BEGIN
    DECLARE vSandTypeId INT DEFAULT (SELECT c.SandTypeId FROM CastingMaster c WHERE c.CastingId = CastingId);
    IF vSandTypeId IS NULL THEN
        SET vSandTypeId = (SELECT s.SandTypeId FROM SandTypeMaster s WHERE s.SandTypeName = 'Default' AND s.EntityId = EntityId LIMIT 1);
        IF vSandTypeId IS NULL THEN
            INSERT INTO SandTypeMaster (SandTypeName, EntityId, CreatedBy) VALUES ('Default', EntityId, CreatedBy);
            SET vSandTypeId = LAST_INSERT_ID();
        END IF;
        UPDATE CastingMaster c SET c.SandTypeId = vSandTypeId WHERE c.CastingId = CastingId;
    END IF;
    SELECT vSandTypeId AS SandTypeId;
END //

DROP PROCEDURE IF EXISTS MasterUpload_GetOrCreateOperatorId //
CREATE PROCEDURE MasterUpload_GetOrCreateOperatorId(IN OperatorName VARCHAR(200), IN EntityId INT, IN CreatedBy INT)
BEGIN
    DECLARE vOperatorId BIGINT DEFAULT 0;
    IF IFNULL(OperatorName, '') <> '' THEN
        SET vOperatorId = IFNULL((SELECT e.EmployeeId FROM EmployeeMaster e WHERE e.EmployeeName = OperatorName AND e.EntityId = EntityId AND e.IsDeleted = 0 LIMIT 1), 0);
        IF vOperatorId = 0 THEN
            INSERT INTO EmployeeMaster (EmployeeName, EntityId) VALUES (OperatorName, EntityId);
            SET vOperatorId = LAST_INSERT_ID();
        END IF;
    END IF;
    SELECT vOperatorId AS OperatorId;
END //

DROP PROCEDURE IF EXISTS MasterUpload_UpsertModifyStock //
CREATE PROCEDURE MasterUpload_UpsertModifyStock(IN CastingId CHAR(36), IN BatchId BIGINT, IN MetalId BIGINT, IN Stock DECIMAL(18,3), IN SandTypeId INT,
    IN OperatorId INT, IN CastingWeight DECIMAL(18,3), IN PlantId INT, IN EntityId INT, IN HeatCode VARCHAR(50))
BEGIN
    INSERT INTO ModifyStock (CastingId, BatchId, PlantId, MetalId, EntityId, Stock, SandTypeId, OperatorId, CastingWeight, HeatCode)
    VALUES (CastingId, BatchId, PlantId, MetalId, EntityId, Stock, SandTypeId, OperatorId, CastingWeight, HeatCode)
    ON DUPLICATE KEY UPDATE Stock = VALUES(Stock), SandTypeId = VALUES(SandTypeId), OperatorId = VALUES(OperatorId),
        CastingWeight = VALUES(CastingWeight), HeatCode = VALUES(HeatCode);
END //

DROP PROCEDURE IF EXISTS MasterUpload_UpsertCastingStockBatch //
CREATE PROCEDURE MasterUpload_UpsertCastingStockBatch(IN CastingId CHAR(36), IN BatchId BIGINT, IN ProcessId CHAR(36), IN MetalId BIGINT, IN Stock DECIMAL(18,3),
    IN CastingWeight DECIMAL(18,3), IN PlantId INT, IN EntityId INT, IN IsRejection INT)
BEGIN
    INSERT INTO CastingStockBatch (CastingId, BatchId, ProcessId, PlantId, IsRejection, MetalId, EntityId, Stock, CastingWeight)
    VALUES (CastingId, BatchId, ProcessId, PlantId, IsRejection, MetalId, EntityId, Stock, CastingWeight)
    ON DUPLICATE KEY UPDATE Stock = VALUES(Stock), CastingWeight = VALUES(CastingWeight);
END //

DROP PROCEDURE IF EXISTS MasterUpload_UpdateStockHierarchy //
CREATE PROCEDURE MasterUpload_UpdateStockHierarchy(IN CastingId CHAR(36), IN ProcessId CHAR(36), IN MetalId BIGINT, IN PlantId INT, IN EntityId INT)
BEGIN
    INSERT INTO CastingProcessStock (CastingId, ProcessId, MetalId, PlantId, EntityId, Stock, StockWeight)
    SELECT CastingId, ProcessId, MetalId, PlantId, EntityId, IFNULL(SUM(b.Stock), 0), IFNULL(SUM(b.Stock * b.CastingWeight), 0)
    FROM CastingStockBatch b
    WHERE b.CastingId = CastingId AND b.ProcessId = ProcessId AND b.MetalId = MetalId AND b.PlantId = PlantId AND b.IsRejection = 0
    ON DUPLICATE KEY UPDATE Stock = VALUES(Stock), StockWeight = VALUES(StockWeight);
END //

DROP PROCEDURE IF EXISTS MasterUpload_InsertFGInventoryHistory //
CREATE PROCEDURE MasterUpload_InsertFGInventoryHistory(IN CastingId CHAR(36), IN ProcessId CHAR(36), IN MetalId BIGINT, IN Stock DECIMAL(18,3), IN BatchId BIGINT,
    IN HeatDate DATETIME, IN PlantId INT, IN EntityId INT, IN CreatedBy INT)
BEGIN
    INSERT INTO FGInventoryHistory (CastingId, ProcessId, MetalId, Qty, BatchId, TransDate, TransType, PlantId, EntityId, CreatedBy)
    VALUES (CastingId, ProcessId, MetalId, Stock, BatchId, HeatDate, 'Opening Stock', PlantId, EntityId, CreatedBy);
END //

DROP PROCEDURE IF EXISTS MasterUpload_InsertCastingStockUploadHistory //
CREATE PROCEDURE MasterUpload_InsertCastingStockUploadHistory(IN CastingId CHAR(36), IN MetalId BIGINT, IN ProcessId CHAR(36), IN BatchId BIGINT,
    IN HeatDate DATETIME, IN OperatorId INT, IN PlantId INT, IN EntityId INT, IN CreatedBy INT, IN CastingCode VARCHAR(100), IN MetalName VARCHAR(200),
    IN ProcessName VARCHAR(200), IN HeatNo VARCHAR(50), IN Stock VARCHAR(50), IN OperatorName VARCHAR(200), IN HeatCode VARCHAR(50),
    IN CustomerOrderNo VARCHAR(100), IN `LineNo` VARCHAR(50))
BEGIN
    INSERT INTO CastingStockUploadHistory (CastingId, MetalId, ProcessId, BatchId, HeatDate, OperatorId, PlantId, EntityId, CastingCode, MetalName,
        ProcessName, HeatNo, Stock, OperatorName, HeatCode, CustomerOrderNo, `LineNo`, CreatedBy)
    VALUES (CastingId, MetalId, ProcessId, BatchId, HeatDate, OperatorId, PlantId, EntityId, CastingCode, MetalName, ProcessName, HeatNo, Stock,
        OperatorName, HeatCode, CustomerOrderNo, `LineNo`, CreatedBy);
END //

DELIMITER ;
