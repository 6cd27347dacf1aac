DELIMITER //

DROP PROCEDURE IF EXISTS GetCustomerDetail //
CREATE PROCEDURE GetCustomerDetail(IN CustomerId CHAR(36),
    IN CustomerName VARCHAR(200),
    IN CustomerCode VARCHAR(200),
    IN Active TINYINT(1),
    IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN PageNumber INT,
    IN PageSize INT)
BEGIN
    DECLARE lim BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0, 18446744073709551615, PageSize);
    DECLARE off BIGINT UNSIGNED DEFAULT IF(IFNULL(PageSize, 0) <= 0 OR IFNULL(PageNumber, 0) <= 1, 0, (PageNumber - 1) * PageSize);
    SELECT c.CustomerId, c.CustomerCode, c.CustomerName, c.VendorCode, c.CustomerFlag, c.PAN, c.GST, c.PaymentTermsInDays, c.PlantId, c.IsActive
    FROM CustomerMaster c
    WHERE c.EntityId = EntityId
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
      AND (IFNULL(CustomerName, '') = '' OR c.CustomerName LIKE CONCAT('%', CustomerName, '%'))
      AND (IFNULL(CustomerCode, '') = '' OR c.CustomerCode LIKE CONCAT('%', CustomerCode, '%'))
      AND c.IsActive = IFNULL(Active, 1)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(c.PlantId, PlantId) > 0)
    ORDER BY c.CustomerName
    LIMIT lim OFFSET off;
END //

DROP PROCEDURE IF EXISTS GetTotalCustomerRecords //
CREATE PROCEDURE GetTotalCustomerRecords(IN CustomerId CHAR(36),
    IN CustomerName VARCHAR(200),
    IN CustomerCode VARCHAR(200),
    IN Active TINYINT(1),
    IN EntityId INT,
    IN PlantId VARCHAR(200))
BEGIN
    SELECT COUNT(*) FROM CustomerMaster c
    WHERE c.EntityId = EntityId
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
      AND (IFNULL(CustomerName, '') = '' OR c.CustomerName LIKE CONCAT('%', CustomerName, '%'))
      AND (IFNULL(CustomerCode, '') = '' OR c.CustomerCode LIKE CONCAT('%', CustomerCode, '%'))
      AND c.IsActive = IFNULL(Active, 1)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(c.PlantId, PlantId) > 0);
END //

DROP PROCEDURE IF EXISTS FetchCustomerAddressDetail //
CREATE PROCEDURE FetchCustomerAddressDetail(IN CustomerId CHAR(36),
    IN CustomerName VARCHAR(200),
    IN CustomerCode VARCHAR(200),
    IN Active TINYINT(1),
    IN EntityId INT,
    IN PlantId VARCHAR(200))
BEGIN
    SELECT c.CustomerName, a.LocationId, a.CustomerId, a.AddressNameId, a.Street, a.Area, a.CityId, a.Pincode, a.IsBilling, a.IsShipping
    FROM CustomerMaster c JOIN CustomerAddress a ON a.CustomerId = c.CustomerId
    WHERE c.EntityId = EntityId
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
      AND (IFNULL(CustomerName, '') = '' OR c.CustomerName LIKE CONCAT('%', CustomerName, '%'))
      AND (IFNULL(CustomerCode, '') = '' OR c.CustomerCode LIKE CONCAT('%', CustomerCode, '%'))
      AND c.IsActive = IFNULL(Active, 1)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(c.PlantId, PlantId) > 0)
    ORDER BY c.CustomerName;
END //

DROP PROCEDURE IF EXISTS FetchCustomerContactDetail //
CREATE PROCEDURE FetchCustomerContactDetail(IN CustomerId CHAR(36),
    IN CustomerName VARCHAR(200),
    IN CustomerCode VARCHAR(200),
    IN Active TINYINT(1),
    IN EntityId INT,
    IN PlantId VARCHAR(200))
BEGIN
    SELECT c.CustomerName, k.ContactId, k.CustomerId, k.PersonName, k.Department, k.Designation, k.Email, k.ContactNo
    FROM CustomerMaster c JOIN CustomerContact k ON k.CustomerId = c.CustomerId
    WHERE c.EntityId = EntityId
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
      AND (IFNULL(CustomerName, '') = '' OR c.CustomerName LIKE CONCAT('%', CustomerName, '%'))
      AND (IFNULL(CustomerCode, '') = '' OR c.CustomerCode LIKE CONCAT('%', CustomerCode, '%'))
      AND c.IsActive = IFNULL(Active, 1)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(c.PlantId, PlantId) > 0)
    ORDER BY c.CustomerName;
END //

DROP PROCEDURE IF EXISTS FetchCustomerBankDetail //
CREATE PROCEDURE FetchCustomerBankDetail(IN CustomerId CHAR(36),
    IN CustomerName VARCHAR(200),
    IN CustomerCode VARCHAR(200),
    IN Active TINYINT(1),
    IN EntityId INT,
    IN PlantId VARCHAR(200))
BEGIN
    SELECT c.CustomerName, b.CustomerBankId, b.CustomerId, b.BankName, b.BranchName, b.ACCNo, b.IFSCNo, b.MICRNo
    FROM CustomerMaster c JOIN CustomerBank b ON b.CustomerId = c.CustomerId
    WHERE c.EntityId = EntityId
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
      AND (IFNULL(CustomerName, '') = '' OR c.CustomerName LIKE CONCAT('%', CustomerName, '%'))
      AND (IFNULL(CustomerCode, '') = '' OR c.CustomerCode LIKE CONCAT('%', CustomerCode, '%'))
      AND c.IsActive = IFNULL(Active, 1)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(c.PlantId, PlantId) > 0)
    ORDER BY c.CustomerName;
END //

DROP PROCEDURE IF EXISTS CustomerDetailExcel //
CREATE PROCEDURE CustomerDetailExcel(IN CustomerId CHAR(36),
    IN CustomerName VARCHAR(200),
    IN CustomerCode VARCHAR(200),
    IN Active TINYINT(1),
    IN EntityId INT,
    IN PlantId VARCHAR(200))
BEGIN
    SELECT c.CustomerId, c.CustomerCode, c.CustomerName, c.VendorCode, c.CustomerFlag, c.PAN, c.GST, c.PaymentTermsInDays, c.PlantId, c.IsActive,
           (SELECT GROUP_CONCAT(CONCAT_WS(' ', a.Street, a.Area, a.Pincode) SEPARATOR '; ') FROM CustomerAddress a WHERE a.CustomerId = c.CustomerId) AS Address,
           (SELECT GROUP_CONCAT(CONCAT_WS(' ', k.PersonName, k.ContactNo, k.Email) SEPARATOR '; ') FROM CustomerContact k WHERE k.CustomerId = c.CustomerId) AS Contacts
    FROM CustomerMaster c
    WHERE c.EntityId = EntityId
      AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
      AND (IFNULL(CustomerName, '') = '' OR c.CustomerName LIKE CONCAT('%', CustomerName, '%'))
      AND (IFNULL(CustomerCode, '') = '' OR c.CustomerCode LIKE CONCAT('%', CustomerCode, '%'))
      AND c.IsActive = IFNULL(Active, 1)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(c.PlantId, PlantId) > 0)
    ORDER BY c.CustomerName;
END //

DROP PROCEDURE IF EXISTS GetCustomerContactDetail //
CREATE PROCEDURE GetCustomerContactDetail(IN CustomerId CHAR(36))
BEGIN
    SELECT k.ContactId, k.CustomerId, k.PersonName, k.Department, k.Designation, k.Email, k.ContactNo FROM CustomerContact k WHERE k.CustomerId = CustomerId;
END //

DROP PROCEDURE IF EXISTS GetCustomerBankDetail //
CREATE PROCEDURE GetCustomerBankDetail(IN CustomerId CHAR(36))
BEGIN
    SELECT b.CustomerBankId, b.CustomerId, b.BankName, b.BranchName, b.ACCNo, b.IFSCNo, b.MICRNo FROM CustomerBank b WHERE b.CustomerId = CustomerId;
END //

DROP PROCEDURE IF EXISTS GetTestingChargeDetail //
CREATE PROCEDURE GetTestingChargeDetail(IN CustomerId CHAR(36))
BEGIN
    SELECT t.TestingChargeId, t.CustomerId, t.MetalId, m.MetalName, t.TestName, t.Charges FROM TestingCharges t LEFT JOIN MetalMaster m ON m.MetalId = t.MetalId WHERE t.CustomerId = CustomerId;
END //

DROP PROCEDURE IF EXISTS GetTDDetail //
CREATE PROCEDURE GetTDDetail(IN CustomerId CHAR(36))
BEGIN
    SELECT t.TDId, t.CustomerId, t.TDName, t.TDValue FROM CustomerTDDetail t WHERE t.CustomerId = CustomerId;
END //

DROP PROCEDURE IF EXISTS DeleteCustomerMaster //
CREATE PROCEDURE DeleteCustomerMaster(IN CustomerId CHAR(36),
    IN UserId INT)
BEGIN
    DECLARE used INT DEFAULT (SELECT COUNT(*) FROM OrderMaster o WHERE o.CustomerId = CustomerId) + (SELECT COUNT(*) FROM DispatchMaster d WHERE d.CustomerId = CustomerId);
    IF used = 0 THEN
        DELETE a FROM CustomerAddress a WHERE a.CustomerId = CustomerId;
        DELETE k FROM CustomerContact k WHERE k.CustomerId = CustomerId;
        DELETE b FROM CustomerBank b WHERE b.CustomerId = CustomerId;
        DELETE c FROM CustomerMaster c WHERE c.CustomerId = CustomerId;
    END IF;
END //

DELIMITER ;
