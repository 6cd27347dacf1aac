DELIMITER //

DROP PROCEDURE IF EXISTS PrintCustomerCode //
CREATE PROCEDURE PrintCustomerCode(IN UserId INT, IN PrintCustomerCode TINYINT)
BEGIN
    UPDATE UserMaster u SET u.PrintCustomerCode = PrintCustomerCode WHERE u.UserId = UserId AND u.IsDeleted = 0;
END //

-- ExtractValue leaves XML entities as written: XmlValue reads one value and decodes them.
DROP FUNCTION IF EXISTS XmlValue //
CREATE FUNCTION XmlValue(Xml LONGTEXT, Path VARCHAR(1000)) RETURNS LONGTEXT DETERMINISTIC
BEGIN
    RETURN REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(ExtractValue(Xml, Path), '&lt;', '<'), '&gt;', '>'), '&quot;', '"'), '&apos;', "'"), '&amp;', '&');
END //

DROP PROCEDURE IF EXISTS GetAllCustomers //
CREATE PROCEDURE GetAllCustomers(IN Customer_flag VARCHAR(10), IN EntityID BIGINT, IN PlantId VARCHAR(500), IN UserId INT, IN PrintCustomerCode INT)
BEGIN
    SELECT c.CustomerId, c.CustomerCode, c.CustomerFlag, c.EntityId, c.PlantId,
        CASE WHEN PrintCustomerCode = 1 AND IFNULL(c.CustomerCode, '') <> '' THEN CONCAT(c.CustomerCode, ' - ', c.CustomerName) ELSE c.CustomerName END AS CustomerName
    FROM CustomerMaster c
    WHERE c.EntityId = EntityID AND c.CustomerFlag = Customer_flag
        AND (IFNULL(PlantId, '') = '' OR c.PlantId IS NULL OR FIND_IN_SET(c.PlantId, PlantId) > 0)
    ORDER BY c.CustomerName;
END //

DROP PROCEDURE IF EXISTS GetCustomerNameOrCode //
CREATE PROCEDURE GetCustomerNameOrCode(IN EntityId INT, IN PlantId VARCHAR(500), IN CustomerFlag VARCHAR(10), IN CodeOrName TINYINT(1),
    IN IsAllCustomers INT, IN IfActive INT, IN CustomerId CHAR(36))
BEGIN
    SELECT c.CustomerId, c.CustomerCode,
        CASE WHEN CodeOrName = 1 THEN IFNULL(c.CustomerCode, c.CustomerName) ELSE c.CustomerName END AS CustomerName
    FROM CustomerMaster c
    WHERE c.EntityId = EntityId AND c.CustomerFlag = CustomerFlag
        AND (IsAllCustomers = 1 OR IFNULL(PlantId, '') = '' OR c.PlantId IS NULL OR FIND_IN_SET(c.PlantId, PlantId) > 0)
        AND (IfActive = 0 OR c.IsActive = 1)
        AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
    ORDER BY CustomerName;
END //

DROP PROCEDURE IF EXISTS GetPendingInvoiceSupplier //
CREATE PROCEDURE GetPendingInvoiceSupplier(IN EntityId INT)
BEGIN
    SELECT c.CustomerId, c.CustomerName, c.CustomerCode
    FROM CustomerMaster c
    WHERE c.EntityId = EntityId AND c.CustomerFlag = 'S'
        AND EXISTS (SELECT 1 FROM GRNTransaction g WHERE g.CustomerId = c.CustomerId AND g.EntityId = EntityId)
    ORDER BY c.CustomerName;
END //

DROP PROCEDURE IF EXISTS ValidateEntityName //
CREATE PROCEDURE ValidateEntityName(IN EntityName VARCHAR(300))
BEGIN
    SELECT e.EntityId FROM CompanyMaster e WHERE e.NameOfOrganization = EntityName AND e.IsDeleted = 0 LIMIT 1;
END //

DROP PROCEDURE IF EXISTS ValidatePlantName //
CREATE PROCEDURE ValidatePlantName(IN PlantName VARCHAR(300))
BEGIN
    SELECT p.PlantId FROM PlantMaster p WHERE p.PlantName = PlantName AND p.IsDeleted = 0 LIMIT 1;
END //

DROP PROCEDURE IF EXISTS ValidateCity //
CREATE PROCEDURE ValidateCity(IN CityName VARCHAR(200))
BEGIN
    SELECT c.CityId FROM CityMaster c WHERE c.CityName = CityName LIMIT 1;
END //

DROP PROCEDURE IF EXISTS ValidateCompanyCode //
CREATE PROCEDURE ValidateCompanyCode(IN CompanyCode VARCHAR(50))
BEGIN
    SELECT e.EntityId FROM CompanyMaster e WHERE e.CompanyCode = CompanyCode AND e.IsDeleted = 0 LIMIT 1;
END //

DROP PROCEDURE IF EXISTS ValidatePlantCode //
CREATE PROCEDURE ValidatePlantCode(IN PlantCode VARCHAR(50))
BEGIN
    SELECT p.PlantId FROM PlantMaster p WHERE p.PlantCode = PlantCode AND p.IsDeleted = 0 LIMIT 1;
END //

-- Four result sets: masters, addresses, contacts, banks (each row named both as customer and as supplier).
DROP PROCEDURE IF EXISTS GetCustomers //
CREATE PROCEDURE GetCustomers(IN EntityId BIGINT, IN CustomerFlag VARCHAR(10))
BEGIN
    SELECT c.CustomerId, c.CustomerId AS SupplierId, e.NameOfOrganization AS CompanyName, p.PlantName,
        c.CustomerName, c.CustomerName AS SupplierName, t.TypeName AS CustomerType, t.TypeName AS SupplierType,
        k.CategoryName AS CustomerCategory, k.CategoryName AS SupplierCategory, g.GroupName AS CustomerGroup, g.GroupName AS SupplierGroup,
        c.CustomerCode, c.CustomerCode AS SupplierCode, c.VendorCode, c.PAN AS PANNo, c.GST AS GSTNo, c.PaymentTermsInDays
    FROM CustomerMaster c
    LEFT JOIN CompanyMaster e ON e.EntityId = c.EntityId
    LEFT JOIN PlantMaster p ON p.PlantId = c.PlantId
    LEFT JOIN CustomerTypeMaster t ON t.CustomerTypeId = c.CustomerTypeId
    LEFT JOIN CustomerCategoryMaster k ON k.CustomerCategoryId = c.CustomerCategoryId
    LEFT JOIN CustomerGroupMaster g ON g.CustomerGroupId = c.CustomerGroupId
    WHERE c.EntityId = EntityId AND c.CustomerFlag = CustomerFlag
    ORDER BY c.CustomerName;

    SELECT a.CustomerId, a.CustomerId AS SupplierId, a.Street, a.Area, ci.CityName, a.Pincode,
        a.IsBilling AS IsDefaultBilling, a.IsShipping AS IsDefaultShipping
    FROM CustomerAddress a
    JOIN CustomerMaster c ON c.CustomerId = a.CustomerId
    LEFT JOIN CityMaster ci ON ci.CityId = a.CityId
    WHERE c.EntityId = EntityId AND c.CustomerFlag = CustomerFlag;

    SELECT n.CustomerId, n.CustomerId AS SupplierId, n.PersonName, n.Department, n.Designation, n.Email, n.ContactNo
    FROM CustomerContact n
    JOIN CustomerMaster c ON c.CustomerId = n.CustomerId
    WHERE c.EntityId = EntityId AND c.CustomerFlag = CustomerFlag;

    SELECT b.CustomerId, b.CustomerId AS SupplierId, b.BankName, b.BranchName, b.ACCNo AS AccNo, b.IFSCNo AS IFSCCode,
        b.MICRNo AS MICRCode, ci.CityName
    FROM CustomerBank b
    JOIN CustomerMaster c ON c.CustomerId = b.CustomerId
    LEFT JOIN CityMaster ci ON ci.CityId = b.CityId
    WHERE c.EntityId = EntityId AND c.CustomerFlag = CustomerFlag;
END //

DROP PROCEDURE IF EXISTS GetAllDispatchCustomers //
CREATE PROCEDURE GetAllDispatchCustomers(IN UserId BIGINT, IN EntityId BIGINT, IN PlantId VARCHAR(500))
BEGIN
    SELECT c.CustomerId, c.CustomerName, c.CustomerCode, c.CustomerFlag, c.EntityId, c.PlantId
    FROM CustomerMaster c
    WHERE c.EntityId = EntityId AND c.CustomerFlag = 'C' AND c.IsActive = 1
        AND (IFNULL(PlantId, '') = '' OR c.PlantId IS NULL OR FIND_IN_SET(c.PlantId, PlantId) > 0)
    ORDER BY c.CustomerName;
END //

DROP PROCEDURE IF EXISTS GetCustomersName //
CREATE PROCEDURE GetCustomersName(IN UserId INT, IN PrintCustomerCode INT)
BEGIN
    SELECT c.CustomerId, c.CustomerCode, c.CustomerFlag, c.EntityId, c.PlantId,
        CASE WHEN PrintCustomerCode = 1 AND IFNULL(c.CustomerCode, '') <> '' THEN CONCAT(c.CustomerCode, ' - ', c.CustomerName) ELSE c.CustomerName END AS CustomerName
    FROM CustomerMaster c
    WHERE c.CustomerFlag = 'C' AND c.IsActive = 1
    ORDER BY c.CustomerName;
END //

-- Customers is the XML of the service's table: one <Customers> element per customer, whose
-- Address_Details, Contact_Details and Bank_Details hold the XML of its child rows.
-- Types, categories and groups are found by name within the entity, and added when missing.
DROP PROCEDURE IF EXISTS BulkInsertCustomerSupplier //
CREATE PROCEDURE BulkInsertCustomerSupplier(IN Customers LONGTEXT)
BEGIN
    DECLARE i, j, n, m INT DEFAULT 0;
    DECLARE vId, vTypeId, vCategoryId, vGroupId CHAR(36);
    DECLARE vEntityId INT;
    DECLARE vRow, vType, vCategory, vGroup, vChild, vPath VARCHAR(1000);
    DECLARE vXml LONGTEXT;
    DECLARE EXIT HANDLER FOR SQLEXCEPTION
    BEGIN
        GET DIAGNOSTICS CONDITION 1 vRow = MESSAGE_TEXT;
        ROLLBACK;
        SELECT 0 AS IsSuccess, vRow AS ErrorMessage;
    END;

    START TRANSACTION;
    SET n = ExtractValue(Customers, 'count(/DocumentElement/Customers)');
    WHILE i < n DO
        SET i = i + 1;
        SET vRow = CONCAT('/DocumentElement/Customers[', i, ']/');
        SET vId = UUID();
        SET vEntityId = XmlValue(Customers, CONCAT(vRow, 'EntityId'));
        SET vType = XmlValue(Customers, CONCAT(vRow, 'CustomerTypeName'));
        SET vCategory = XmlValue(Customers, CONCAT(vRow, 'CustomerCategoryName'));
        SET vGroup = NULLIF(XmlValue(Customers, CONCAT(vRow, 'CustomerGroupName')), '');

        SET vTypeId = (SELECT t.CustomerTypeId FROM CustomerTypeMaster t WHERE t.EntityId = vEntityId AND t.TypeName = vType LIMIT 1);
        IF vTypeId IS NULL THEN
            SET vTypeId = UUID();
            INSERT INTO CustomerTypeMaster (CustomerTypeId, EntityId, TypeName) VALUES (vTypeId, vEntityId, vType);
        END IF;
        SET vCategoryId = (SELECT k.CustomerCategoryId FROM CustomerCategoryMaster k WHERE k.EntityId = vEntityId AND k.CategoryName = vCategory LIMIT 1);
        IF vCategoryId IS NULL THEN
            SET vCategoryId = UUID();
            INSERT INTO CustomerCategoryMaster (CustomerCategoryId, EntityId, CategoryName) VALUES (vCategoryId, vEntityId, vCategory);
        END IF;
        SET vGroupId = (SELECT g.CustomerGroupId FROM CustomerGroupMaster g WHERE g.EntityId = vEntityId AND g.GroupName = vGroup LIMIT 1);
        IF vGroupId IS NULL AND vGroup IS NOT NULL THEN
            SET vGroupId = UUID();
            INSERT INTO CustomerGroupMaster (CustomerGroupId, EntityId, GroupName) VALUES (vGroupId, vEntityId, vGroup);
        END IF;

        INSERT INTO CustomerMaster (CustomerId, EntityId, PlantId, CustomerFlag, CustomerName, CustomerCode, VendorCode,
            CustomerTypeId, CustomerCategoryId, CustomerGroupId, PAN, GST, PaymentTermsInDays)
        VALUES (vId, vEntityId, XmlValue(Customers, CONCAT(vRow, 'PlantId')), XmlValue(Customers, CONCAT(vRow, 'CustomerFlag')),
            XmlValue(Customers, CONCAT(vRow, 'CustomerName')), NULLIF(XmlValue(Customers, CONCAT(vRow, 'CustomerCode')), ''),
            NULLIF(XmlValue(Customers, CONCAT(vRow, 'VendorCode')), ''), vTypeId, vCategoryId, vGroupId,
            NULLIF(XmlValue(Customers, CONCAT(vRow, 'PAN')), ''), NULLIF(XmlValue(Customers, CONCAT(vRow, 'GST')), ''),
            NULLIF(XmlValue(Customers, CONCAT(vRow, 'PaymentTermsInDays')), ''));

        SET vXml = XmlValue(Customers, CONCAT(vRow, 'Address_Details'));
        SET m = ExtractValue(vXml, 'count(/DocumentElement/Address_Details)');
        SET j = 0;
        WHILE j < m DO
            SET j = j + 1;
            SET vPath = CONCAT('/DocumentElement/Address_Details[', j, ']/');
            INSERT INTO CustomerAddress (LocationId, CustomerId, Street, Area, CityId, Pincode, IsBilling, IsShipping)
            VALUES (UUID(), vId, NULLIF(XmlValue(vXml, CONCAT(vPath, 'Street')), ''), NULLIF(XmlValue(vXml, CONCAT(vPath, 'Area')), ''),
                NULLIF(XmlValue(vXml, CONCAT(vPath, 'CityId')), ''), NULLIF(XmlValue(vXml, CONCAT(vPath, 'Pincode')), ''),
                IFNULL(NULLIF(XmlValue(vXml, CONCAT(vPath, 'IsBilling')), ''), 0), IFNULL(NULLIF(XmlValue(vXml, CONCAT(vPath, 'IsShipping')), ''), 0));
        END WHILE;

        SET vXml = XmlValue(Customers, CONCAT(vRow, 'Contact_Details'));
        SET m = ExtractValue(vXml, 'count(/DocumentElement/Contact_Details)');
        SET j = 0;
        WHILE j < m DO
            SET j = j + 1;
            SET vPath = CONCAT('/DocumentElement/Contact_Details[', j, ']/');
            INSERT INTO CustomerContact (ContactId, CustomerId, PersonName, Department, Designation, Email, ContactNo)
            VALUES (UUID(), vId, XmlValue(vXml, CONCAT(vPath, 'PersonName')), NULLIF(XmlValue(vXml, CONCAT(vPath, 'Department')), ''),
                NULLIF(XmlValue(vXml, CONCAT(vPath, 'Designation')), ''), NULLIF(XmlValue(vXml, CONCAT(vPath, 'Email')), ''),
                NULLIF(XmlValue(vXml, CONCAT(vPath, 'ContactNo')), ''));
        END WHILE;

        SET vXml = XmlValue(Customers, CONCAT(vRow, 'Bank_Details'));
        SET m = ExtractValue(vXml, 'count(/DocumentElement/Bank_Details)');
        SET j = 0;
        WHILE j < m DO
            SET j = j + 1;
            SET vPath = CONCAT('/DocumentElement/Bank_Details[', j, ']/');
            INSERT INTO CustomerBank (CustomerBankId, CustomerId, BankName, BranchName, ACCNo, IFSCNo, MICRNo, CityId)
            VALUES (UUID(), vId, XmlValue(vXml, CONCAT(vPath, 'BankName')), XmlValue(vXml, CONCAT(vPath, 'BranchName')),
                XmlValue(vXml, CONCAT(vPath, 'ACCNo')), XmlValue(vXml, CONCAT(vPath, 'IFSCNo')),
                NULLIF(XmlValue(vXml, CONCAT(vPath, 'MICRNo')), ''), NULLIF(XmlValue(vXml, CONCAT(vPath, 'CityId')), ''));
        END WHILE;
    END WHILE;
    COMMIT;
    SELECT 1 AS IsSuccess, '' AS ErrorMessage;
END //

DROP PROCEDURE IF EXISTS GetWebUser //
CREATE PROCEDURE GetWebUser(IN UserID BIGINT, IN PartyId CHAR(36))
BEGIN
    SELECT w.WebUserId AS UserID, w.CustomerId, c.CustomerName, w.WebUserName, w.WebPassword, w.IsBlocked
    FROM WebUserMaster w
    LEFT JOIN CustomerMaster c ON c.CustomerId = w.CustomerId
    WHERE IFNULL(PartyId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR w.CustomerId = PartyId;
END //

DROP PROCEDURE IF EXISTS Save_UpdateWebUser //
CREATE PROCEDURE Save_UpdateWebUser(IN UserID BIGINT, IN CustomerId CHAR(36), IN WebUserName VARCHAR(200), IN WebPassword VARCHAR(200))
BEGIN
    INSERT INTO WebUserMaster (CustomerId, WebUserName, WebPassword, UpdatedBy)
    VALUES (CustomerId, WebUserName, WebPassword, UserID)
    ON DUPLICATE KEY UPDATE WebUserName = VALUES(WebUserName), WebPassword = VALUES(WebPassword), UpdatedBy = VALUES(UpdatedBy);
END //

DROP PROCEDURE IF EXISTS BlockUnBlockWebUser //
CREATE PROCEDURE BlockUnBlockWebUser(IN UserID BIGINT, IN CustomerId CHAR(36), IN WebUserName VARCHAR(200), IN WebPassword VARCHAR(200))
BEGIN
    UPDATE WebUserMaster w SET w.IsBlocked = 1 - w.IsBlocked, w.UpdatedBy = UserID WHERE w.CustomerId = CustomerId;
END //

-- ReportList is the XML of the service's table: one <ReportList> element per row.
DROP PROCEDURE IF EXISTS Save_AccessReportList //
CREATE PROCEDURE Save_AccessReportList(IN ReportList LONGTEXT)
BEGIN
    DECLARE i, n INT DEFAULT 0;
    DECLARE vPath, vError VARCHAR(1000);
    DECLARE EXIT HANDLER FOR SQLEXCEPTION
    BEGIN
        GET DIAGNOSTICS CONDITION 1 vError = MESSAGE_TEXT;
        ROLLBACK;
        SELECT 0 AS IsSuccess, vError AS ErrorMessage;
    END;

    START TRANSACTION;
    SET n = ExtractValue(ReportList, 'count(/DocumentElement/ReportList)');
    WHILE i < n DO
        SET i = i + 1;
        SET vPath = CONCAT('/DocumentElement/ReportList[', i, ']/');
        INSERT INTO WebReportUsers (ReportID, UserID, CanView)
        VALUES (XmlValue(ReportList, CONCAT(vPath, 'ReportID')), XmlValue(ReportList, CONCAT(vPath, 'UserID')),
            XmlValue(ReportList, CONCAT(vPath, 'CanView')) = 'true')
        ON DUPLICATE KEY UPDATE CanView = VALUES(CanView);
    END WHILE;
    COMMIT;
    SELECT 1 AS IsSuccess, '' AS ErrorMessage;
END //

DROP PROCEDURE IF EXISTS GetCustomerGroupDetails //
CREATE PROCEDURE GetCustomerGroupDetails(IN EntityId INT)
BEGIN
    SELECT g.CustomerGroupId, g.GroupCode, g.GroupName, g.GroupShortCode
    FROM CustomerGroupMaster g WHERE g.EntityId = EntityId ORDER BY g.GroupName;
END //

DROP PROCEDURE IF EXISTS GetCustomerCodeActive //
CREATE PROCEDURE GetCustomerCodeActive(IN UserId INT, IN EntityId INT, IN PlantId VARCHAR(500), IN CustomerFlag VARCHAR(10),
    IN IsPrintCustomerCode TINYINT(1), IN IfActive INT)
BEGIN
    SELECT c.CustomerId,
        CASE WHEN IsPrintCustomerCode = 1 AND IFNULL(c.CustomerCode, '') <> '' THEN CONCAT(c.CustomerCode, ' - ', c.CustomerName) ELSE c.CustomerName END AS CustomerName
    FROM CustomerMaster c
    WHERE c.EntityId = EntityId AND c.CustomerFlag = CustomerFlag
        AND (IFNULL(PlantId, '') = '' OR c.PlantId IS NULL OR FIND_IN_SET(c.PlantId, PlantId) > 0)
        AND (IfActive = 0 OR c.IsActive = 1)
    ORDER BY CustomerName;
END //

-- Suppliers that hold patterns issued to them and not yet returned.
DROP PROCEDURE IF EXISTS GetPendingReportSupplier //
CREATE PROCEDURE GetPendingReportSupplier(IN Active TINYINT(1))
BEGIN
    SELECT c.CustomerName, c.CustomerId
    FROM CustomerMaster c
    WHERE c.CustomerFlag = 'S' AND (Active = 0 OR c.IsActive = 1)
        AND EXISTS (SELECT 1 FROM PatternIssue pi WHERE pi.SupplierId = c.CustomerId AND pi.IsReturned = 0)
    ORDER BY c.CustomerName;
END //

DROP PROCEDURE IF EXISTS GetPendingReportISSueNo //
CREATE PROCEDURE GetPendingReportISSueNo()
BEGIN
    SELECT pi.PatternIssueCode, pi.PatternIssueId FROM PatternIssue pi WHERE pi.IsReturned = 0 ORDER BY pi.PatternIssueCode;
END //

DROP PROCEDURE IF EXISTS GetCustomerNameForRateContract //
CREATE PROCEDURE GetCustomerNameForRateContract(IN CustomerFlag VARCHAR(10), IN EntityId INT, IN PageType INT)
BEGIN
    SELECT c.CustomerId, c.CustomerName
    FROM CustomerMaster c
    WHERE c.EntityId = EntityId AND c.CustomerFlag = CustomerFlag AND c.IsActive = 1
    ORDER BY c.CustomerName;
END //

DROP PROCEDURE IF EXISTS GetCustomerCode //
CREATE PROCEDURE GetCustomerCode()
BEGIN
    SELECT DISTINCT c.CustomerCode FROM CustomerMaster c WHERE IFNULL(c.CustomerCode, '') <> '' ORDER BY c.CustomerCode;
END //

DROP PROCEDURE IF EXISTS GetCustomerTypeDetails //
CREATE PROCEDURE GetCustomerTypeDetails(IN EntityId INT)
BEGIN
    SELECT t.CustomerTypeId, t.TypeCode, t.TypeName, t.TypeShortCode
    FROM CustomerTypeMaster t WHERE t.EntityId = EntityId ORDER BY t.TypeName;
END //

DROP PROCEDURE IF EXISTS GetCustomerCategoryDetails //
CREATE PROCEDURE GetCustomerCategoryDetails(IN EntityId INT)
BEGIN
    SELECT k.CustomerCategoryId, k.CategoryCode, k.CategoryName, k.CategoryShortCode
    FROM CustomerCategoryMaster k WHERE k.EntityId = EntityId ORDER BY k.CategoryName;
END //

DROP PROCEDURE IF EXISTS InsertAPILog //
CREATE PROCEDURE InsertAPILog(IN MethodName VARCHAR(200), IN Status VARCHAR(100), IN Reason TEXT)
BEGIN
    INSERT INTO APILog (MethodName, Status, Reason) VALUES (MethodName, Status, Reason);
END //

DROP PROCEDURE IF EXISTS CheckGRNNoExists //
CREATE PROCEDURE CheckGRNNoExists(IN GRNNo VARCHAR(100), IN ItemCode VARCHAR(100), IN EntityId INT)
BEGIN
    SELECT COUNT(*) FROM GRNTransaction g WHERE g.InvoiceNumber = GRNNo AND g.ItemCode = ItemCode AND g.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS GetSupplierByNameAndCode //
CREATE PROCEDURE GetSupplierByNameAndCode(IN SupplierName VARCHAR(300), IN VenderCode VARCHAR(100), IN EntityId INT)
BEGIN
    SELECT c.CustomerId, c.CustomerName, c.VendorCode
    FROM CustomerMaster c
    WHERE c.CustomerFlag = 'S' AND c.CustomerName = SupplierName AND c.VendorCode = VenderCode AND c.EntityId = EntityId;
END //

-- Answers 1 when stored, -3 when the entity has no GRN series.
DROP PROCEDURE IF EXISTS InsertGRN //
CREATE PROCEDURE InsertGRN(IN CustomerId CHAR(36), IN MaterialTypeId CHAR(36), IN ItemCode VARCHAR(100), IN TransactionDate DATETIME,
    IN TransactionQuantity DECIMAL(18,3), IN TransactionUnitOfMeasurementId CHAR(36), IN Rate DECIMAL(18,2), IN InvoiceNumber VARCHAR(100),
    IN EntityId INT, IN PlantId INT, IN UpdatedBy INT)
proc: BEGIN
    IF NOT EXISTS (SELECT 1 FROM Series s WHERE s.EntityId = EntityId AND s.Module = 'GRN') THEN
        SELECT -3 AS Result;
        LEAVE proc;
    END IF;
    INSERT INTO GRNTransaction (GRNTransactionId, CustomerId, MaterialTypeId, ItemCode, TransactionDate, TransactionQuantity,
        TransactionUnitOfMeasurementId, Rate, InvoiceNumber, EntityId, PlantId, UpdatedBy)
    VALUES (UUID(), CustomerId, MaterialTypeId, ItemCode, TransactionDate, TransactionQuantity,
        TransactionUnitOfMeasurementId, Rate, InvoiceNumber, EntityId, PlantId, UpdatedBy);
    SELECT ROW_COUNT() AS Result;
END //

DROP PROCEDURE IF EXISTS GetCustomerAddressDetail //
CREATE PROCEDURE GetCustomerAddressDetail(IN CustomerId CHAR(36))
BEGIN
    SELECT a.LocationId, a.CustomerId, a.AddressNameId, a.Street, a.Area, a.CityId, a.Pincode, a.IsBilling, a.IsShipping FROM CustomerAddress a WHERE a.CustomerId = CustomerId;
END //

DROP PROCEDURE IF EXISTS GetCustomerImage //
CREATE PROCEDURE GetCustomerImage(IN ImagePathId INT)
BEGIN
    SELECT i.ImagePathId, i.Photo FROM ImagePath i WHERE i.ImagePathId = ImagePathId;
END //

-- CustomerDataProvider: supplier lookups of the purchase pages.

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

-- Reports, charts and dashboards

DROP PROCEDURE IF EXISTS GetOrderNo //
CREATE PROCEDURE GetOrderNo(IN `PageName` VARCHAR(500),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500),
    IN `OrderNo` VARCHAR(500),
    IN `OrderApprovalRequire` TINYINT(1))
BEGIN
    SELECT DISTINCT om.CustomerOrderNo, om.OrderUniqueId AS CustomerOrderId FROM OrderMaster om
    WHERE om.IsDeleted = 0 AND om.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(om.PlantId, PlantId) > 0)
      AND (IFNULL(OrderNo, '') = '' OR om.CustomerOrderNo LIKE CONCAT('%', OrderNo, '%'))
    ORDER BY om.CustomerOrderNo;
END //

DROP PROCEDURE IF EXISTS GetCustomerTonnage //
CREATE PROCEDURE GetCustomerTonnage(IN `CastName` VARCHAR(500),
    IN `CustID` CHAR(36),
    IN `CastingID` CHAR(36),
    IN `Datefrom` DATETIME,
    IN `DateTo` DATETIME,
    IN `PlantID` VARCHAR(500),
    IN `EntityID` INT,
    IN `FYMonth` INT,
    IN `IsSummary` INT)
BEGIN
    SELECT cu.CustomerName, YEAR(dm.DispatchDate) AS `Year`, MONTH(dm.DispatchDate) AS `Month`, SUM(dt.Qty) AS Qty, ROUND(SUM(dt.Weight) / 1000, 3) AS Tonnage, ROUND(SUM(dt.Qty * dt.Rate), 2) AS Amount
    FROM DispatchMaster dm JOIN DispatchTrans dt ON dt.DispatchID = dm.DispatchID LEFT JOIN CastingMaster cm ON cm.CastingId = dt.CastingId LEFT JOIN CustomerMaster cu ON cu.CustomerId = dm.CustomerId LEFT JOIN MetalMaster mm ON mm.MetalId = cm.MetalId
    WHERE dm.IsDeleted = 0 AND dm.IsCancel = 0
      AND (IFNULL(PlantID, '') = '' OR FIND_IN_SET(dm.PlantId, PlantID) > 0)
      AND (IFNULL(CastName, '') = '' OR cm.CastingName LIKE CONCAT('%', CastName, '%'))
      AND (IFNULL(CustID, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dm.CustomerId = CustID)
      AND (IFNULL(CastingID, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR dt.CastingId = CastingID)
      AND (IFNULL(Datefrom, '0001-01-01') < '1901-01-01' OR dm.DispatchDate >= DATE(Datefrom))
      AND (IFNULL(DateTo, '0001-01-01') < '1901-01-01' OR dm.DispatchDate < DATE_ADD(DATE(DateTo), INTERVAL 1 DAY))
      AND dm.EntityId = EntityID
    GROUP BY cu.CustomerName, YEAR(dm.DispatchDate), MONTH(dm.DispatchDate)
    ORDER BY cu.CustomerName, `Year`, `Month`;
END //

DROP PROCEDURE IF EXISTS GetSetName //
CREATE PROCEDURE GetSetName(IN `CustomerId` CHAR(36),
    IN `EntityId` INT)
BEGIN
    SELECT DISTINCT sr.SetName FROM CustomerSetRate sr WHERE sr.EntityId = EntityId AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR sr.CustomerId = CustomerId) ORDER BY sr.SetName;
END //

DROP PROCEDURE IF EXISTS GetSetRateHistoryReportData //
CREATE PROCEDURE GetSetRateHistoryReportData(IN `SetId` CHAR(36),
    IN `CustomerId` CHAR(36),
    IN `SetName` VARCHAR(500),
    IN `EntityId` INT,
    IN `PlantId` VARCHAR(500))
BEGIN
    SELECT sr.SetId, sr.SetName, cu.CustomerName, cm.CastingCode, cm.CastingName, sr.Rate, DATE(sr.EffectiveDate) AS EffectiveDate FROM CustomerSetRate sr LEFT JOIN CustomerMaster cu ON cu.CustomerId = sr.CustomerId LEFT JOIN CastingMaster cm ON cm.CastingId = sr.CastingId
    WHERE sr.EntityId = EntityId AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(sr.PlantId, PlantId) > 0) AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR sr.CustomerId = CustomerId)
      AND (IFNULL(SetId, 0) = 0 OR sr.SetId = SetId) AND (IFNULL(SetName, '') = '' OR sr.SetName = SetName)
    ORDER BY sr.SetName, sr.EffectiveDate;
END //

DROP PROCEDURE IF EXISTS GetSetRateHistorySubReportdata //
CREATE PROCEDURE GetSetRateHistorySubReportdata(IN `SetId` CHAR(36),
    IN `CustomerId` CHAR(36))
BEGIN
    SELECT sr.SetName, cm.CastingCode, cm.CastingName, sr.Rate, DATE(sr.EffectiveDate) AS EffectiveDate FROM CustomerSetRate sr LEFT JOIN CastingMaster cm ON cm.CastingId = sr.CastingId
    WHERE (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR sr.CustomerId = CustomerId) AND (IFNULL(SetId, 0) = 0 OR sr.SetId = SetId)
    ORDER BY sr.EffectiveDate DESC;
END //

-- Job-work suppliers

DROP PROCEDURE IF EXISTS GetSupplierOfJobOut //
CREATE PROCEDURE GetSupplierOfJobOut(IN IsPending TINYINT(1), IN EntityId INT)
BEGIN
    SELECT DISTINCT cu.CustomerId, cu.CustomerName FROM JobOutChallan j JOIN CustomerMaster cu ON cu.CustomerId = j.SupplierId
    WHERE j.EntityId = EntityId AND (IFNULL(IsPending, 0) = 0 OR j.Qty > j.ReturnedQty) ORDER BY cu.CustomerName;
END //

DELIMITER ;
