DELIMITER //

-- Geography -------------------------------------------------------------------------------

DROP PROCEDURE IF EXISTS FetchCountryByState //
CREATE PROCEDURE FetchCountryByState(IN StateId INT)
BEGIN
    SELECT c.CountryId, c.CountryName, s.StateId, s.StateName
    FROM StateMaster s JOIN CountryMaster c ON c.CountryId = s.CountryId WHERE s.StateId = StateId;
END //

DROP PROCEDURE IF EXISTS FetchStateFromCityID //
CREATE PROCEDURE FetchStateFromCityID(IN CityId INT)
BEGIN
    SELECT ci.CityId, ci.CityName, s.StateId, s.StateName, c.CountryId, c.CountryName
    FROM CityMaster ci JOIN StateMaster s ON s.StateId = ci.StateId JOIN CountryMaster c ON c.CountryId = s.CountryId
    WHERE ci.CityId = CityId;
END //

DROP PROCEDURE IF EXISTS FetchCity //
CREATE PROCEDURE FetchCity(IN StateId INT)
BEGIN
    SELECT ci.CityId, ci.CityName, ci.StateId FROM CityMaster ci WHERE ci.StateId = StateId ORDER BY ci.CityName;
END //

DROP PROCEDURE IF EXISTS FetchCityAll //
CREATE PROCEDURE FetchCityAll()
BEGIN
    SELECT ci.CityId, ci.CityName, s.StateId, s.StateName, c.CountryId, c.CountryName
    FROM CityMaster ci LEFT JOIN StateMaster s ON s.StateId = ci.StateId LEFT JOIN CountryMaster c ON c.CountryId = s.CountryId
    ORDER BY ci.CityName;
END //

DROP PROCEDURE IF EXISTS FetchCountry //
CREATE PROCEDURE FetchCountry()
BEGIN
    SELECT c.CountryId, c.CountryName FROM CountryMaster c ORDER BY c.CountryName;
END //

DROP PROCEDURE IF EXISTS FetchState //
CREATE PROCEDURE FetchState(IN CountryId INT)
BEGIN
    SELECT s.StateId, s.StateName, s.CountryId FROM StateMaster s WHERE s.CountryId = CountryId ORDER BY s.StateName;
END //

DROP PROCEDURE IF EXISTS FetchStateByStateId //
CREATE PROCEDURE FetchStateByStateId(IN StateId INT)
BEGIN
    SELECT s.StateId, s.StateName, c.CountryId, c.CountryName
    FROM StateMaster s JOIN CountryMaster c ON c.CountryId = s.CountryId WHERE s.StateId = StateId;
END //

DROP PROCEDURE IF EXISTS CheckDuplicateCity //
CREATE PROCEDURE CheckDuplicateCity(IN CityName VARCHAR(200), IN StateId INT)
BEGIN
    SELECT COUNT(*) FROM CityMaster ci WHERE ci.CityName = CityName AND ci.StateId = StateId;
END //

DROP PROCEDURE IF EXISTS InsertIntoCity //
CREATE PROCEDURE InsertIntoCity(IN CityName VARCHAR(200), IN StateId INT)
BEGIN
    INSERT INTO CityMaster (CityName, StateId) VALUES (CityName, StateId);
END //

DROP PROCEDURE IF EXISTS CheckDuplicateCountry //
CREATE PROCEDURE CheckDuplicateCountry(IN CountryName VARCHAR(200))
BEGIN
    SELECT COUNT(*) FROM CountryMaster c WHERE c.CountryName = CountryName;
END //

DROP PROCEDURE IF EXISTS InsertIntoCountry //
CREATE PROCEDURE InsertIntoCountry(IN CountryName VARCHAR(200))
BEGIN
    INSERT INTO CountryMaster (CountryName) VALUES (CountryName);
END //

DROP PROCEDURE IF EXISTS CheckDuplicateState //
CREATE PROCEDURE CheckDuplicateState(IN StateName VARCHAR(200), IN CountryId INT)
BEGIN
    SELECT COUNT(*) FROM StateMaster s WHERE s.StateName = StateName AND s.CountryId = CountryId;
END //

DROP PROCEDURE IF EXISTS InsertIntoState //
CREATE PROCEDURE InsertIntoState(IN StateName VARCHAR(200), IN CountryId INT)
BEGIN
    INSERT INTO StateMaster (StateName, CountryId) VALUES (StateName, CountryId);
END //

-- Customer master; the name and code checks cover customers and suppliers alike -----------

DROP PROCEDURE IF EXISTS FetchMetalNameWithFilters //
CREATE PROCEDURE FetchMetalNameWithFilters(IN EntityId INT, IN MetalName VARCHAR(200))
BEGIN
    SELECT m.MetalId, m.MetalName FROM MetalMaster m
    WHERE (IFNULL(EntityId, 0) = 0 OR m.EntityId = EntityId) AND m.MetalName LIKE CONCAT('%', IFNULL(MetalName, ''), '%')
    ORDER BY m.MetalName;
END //

DROP PROCEDURE IF EXISTS FetchCustomerDetails //
CREATE PROCEDURE FetchCustomerDetails(IN EntityId INT, IN CustomerFlag VARCHAR(10), IN CustomerId CHAR(36))
BEGIN
    SELECT c.CustomerId, c.EntityId, c.PlantId, c.CustomerFlag, c.CustomerName, c.CustomerCode, c.VendorCode,
        c.CustomerTypeId, t.TypeName, c.CustomerCategoryId, k.CategoryName, c.CustomerGroupId, g.GroupName,
        c.PAN, c.GST, c.PaymentTermsInDays, c.LedgerGroupId, l.LedgerGroupName, c.IsActive
    FROM CustomerMaster c
    LEFT JOIN CustomerTypeMaster t ON t.CustomerTypeId = c.CustomerTypeId
    LEFT JOIN CustomerCategoryMaster k ON k.CustomerCategoryId = c.CustomerCategoryId
    LEFT JOIN CustomerGroupMaster g ON g.CustomerGroupId = c.CustomerGroupId
    LEFT JOIN LedgerGroup l ON l.LedgerGroupId = c.LedgerGroupId
    WHERE c.EntityId = EntityId AND (IFNULL(CustomerFlag, '') = '' OR c.CustomerFlag = CustomerFlag)
        AND (IFNULL(CustomerId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR c.CustomerId = CustomerId)
    ORDER BY c.CustomerName;
END //

DROP PROCEDURE IF EXISTS FetchCustomerBankDetails //
CREATE PROCEDURE FetchCustomerBankDetails(IN CustomerId CHAR(36))
BEGIN
    SELECT b.CustomerBankId, b.CustomerId, b.BankName, b.BranchName, b.ACCNo AS AccNo, b.IFSCNo AS IFSCCode, b.MICRNo AS MICRCode, b.CityId, ci.CityName
    FROM CustomerBank b LEFT JOIN CityMaster ci ON ci.CityId = b.CityId WHERE b.CustomerId = CustomerId;
END //

DROP PROCEDURE IF EXISTS FetchTestingCharges //
CREATE PROCEDURE FetchTestingCharges(IN CustomerId CHAR(36))
BEGIN
    SELECT tc.TestingChargeId, tc.CustomerId, tc.MetalId, m.MetalName, tc.TestName, tc.Charges
    FROM TestingCharges tc LEFT JOIN MetalMaster m ON m.MetalId = tc.MetalId WHERE tc.CustomerId = CustomerId;
END //

-- Stores the customer with its address, contact and bank when given; the master row is written last.
DROP PROCEDURE IF EXISTS InsertCustomerMaster //
CREATE PROCEDURE InsertCustomerMaster(IN CustomerId CHAR(36), IN EntityId INT, IN PlantId INT, IN UserId INT, IN CustomerFlag VARCHAR(10),
    IN CustomerName VARCHAR(300), IN CustomerCode VARCHAR(100), IN VendorCode VARCHAR(100), IN PAN VARCHAR(20), IN GST VARCHAR(20),
    IN PaymentTermsInDays INT, IN CustomerTypeId CHAR(36), IN CustomerCategoryId CHAR(36), IN CustomerGroupId CHAR(36), IN LedgerGroupId INT,
    IN IsActive TINYINT(1), IN Street VARCHAR(500), IN Area VARCHAR(300), IN CityId INT, IN Pincode INT, IN PersonName VARCHAR(200),
    IN Email VARCHAR(200), IN ContactNo VARCHAR(50), IN BankName VARCHAR(200), IN BranchName VARCHAR(200), IN AccNo VARCHAR(50),
    IN IFSCCode VARCHAR(20), IN MICRCode VARCHAR(20))
BEGIN
    DECLARE vId CHAR(36) DEFAULT UUID();
    IF IFNULL(Street, '') <> '' OR IFNULL(Area, '') <> '' THEN
        INSERT INTO CustomerAddress (LocationId, CustomerId, Street, Area, CityId, Pincode, IsBilling, IsShipping)
        VALUES (UUID(), vId, Street, Area, NULLIF(CityId, 0), NULLIF(Pincode, 0), 1, 1);
    END IF;
    IF IFNULL(PersonName, '') <> '' THEN
        INSERT INTO CustomerContact (ContactId, CustomerId, PersonName, Email, ContactNo) VALUES (UUID(), vId, PersonName, Email, ContactNo);
    END IF;
    IF IFNULL(BankName, '') <> '' THEN
        INSERT INTO CustomerBank (CustomerBankId, CustomerId, BankName, BranchName, ACCNo, IFSCNo, MICRNo, CityId)
        VALUES (UUID(), vId, BankName, BranchName, AccNo, IFSCCode, MICRCode, NULLIF(CityId, 0));
    END IF;
    INSERT INTO CustomerMaster (CustomerId, EntityId, PlantId, CustomerFlag, CustomerName, CustomerCode, VendorCode, CustomerTypeId,
        CustomerCategoryId, CustomerGroupId, PAN, GST, PaymentTermsInDays, LedgerGroupId, IsActive, CreatedBy)
    VALUES (vId, EntityId, NULLIF(PlantId, 0), CustomerFlag, CustomerName, CustomerCode, VendorCode, NULLIF(CustomerTypeId, '00000000-0000-0000-0000-000000000000'),
        NULLIF(CustomerCategoryId, '00000000-0000-0000-0000-000000000000'), NULLIF(CustomerGroupId, '00000000-0000-0000-0000-000000000000'), PAN, GST, PaymentTermsInDays, NULLIF(LedgerGroupId, 0), IFNULL(IsActive, 1), UserId);
END //

DROP PROCEDURE IF EXISTS UpdateCustomerMaster //
CREATE PROCEDURE UpdateCustomerMaster(IN CustomerId CHAR(36), IN EntityId INT, IN PlantId INT, IN UserId INT, IN CustomerFlag VARCHAR(10),
    IN CustomerName VARCHAR(300), IN CustomerCode VARCHAR(100), IN VendorCode VARCHAR(100), IN PAN VARCHAR(20), IN GST VARCHAR(20),
    IN PaymentTermsInDays INT, IN CustomerTypeId CHAR(36), IN CustomerCategoryId CHAR(36), IN CustomerGroupId CHAR(36), IN LedgerGroupId INT,
    IN IsActive TINYINT(1), IN Street VARCHAR(500), IN Area VARCHAR(300), IN CityId INT, IN Pincode INT, IN PersonName VARCHAR(200),
    IN Email VARCHAR(200), IN ContactNo VARCHAR(50), IN BankName VARCHAR(200), IN BranchName VARCHAR(200), IN AccNo VARCHAR(50),
    IN IFSCCode VARCHAR(20), IN MICRCode VARCHAR(20))
BEGIN
    UPDATE CustomerMaster c SET c.PlantId = NULLIF(PlantId, 0), c.CustomerName = CustomerName, c.CustomerCode = CustomerCode,
        c.VendorCode = VendorCode, c.CustomerTypeId = NULLIF(CustomerTypeId, '00000000-0000-0000-0000-000000000000'), c.CustomerCategoryId = NULLIF(CustomerCategoryId, '00000000-0000-0000-0000-000000000000'),
        c.CustomerGroupId = NULLIF(CustomerGroupId, '00000000-0000-0000-0000-000000000000'), c.PAN = PAN, c.GST = GST, c.PaymentTermsInDays = PaymentTermsInDays,
        c.LedgerGroupId = NULLIF(LedgerGroupId, 0), c.IsActive = IsActive
    WHERE c.CustomerId = CustomerId;
    -- The address, contact and bank given replace the customer's first ones, or are added when it has none yet.
    IF IFNULL(Street, '') <> '' OR IFNULL(Area, '') <> '' THEN
        IF EXISTS (SELECT 1 FROM CustomerAddress a WHERE a.CustomerId = CustomerId) THEN
            UPDATE CustomerAddress a SET a.Street = Street, a.Area = Area, a.CityId = NULLIF(CityId, 0), a.Pincode = NULLIF(Pincode, 0)
            WHERE a.CustomerId = CustomerId ORDER BY a.IsBilling DESC, a.LocationId LIMIT 1;
        ELSE
            INSERT INTO CustomerAddress (LocationId, CustomerId, Street, Area, CityId, Pincode, IsBilling, IsShipping)
            VALUES (UUID(), CustomerId, Street, Area, NULLIF(CityId, 0), NULLIF(Pincode, 0), 1, 1);
        END IF;
    END IF;
    IF IFNULL(PersonName, '') <> '' THEN
        IF EXISTS (SELECT 1 FROM CustomerContact k WHERE k.CustomerId = CustomerId) THEN
            UPDATE CustomerContact k SET k.PersonName = PersonName, k.Email = Email, k.ContactNo = ContactNo
            WHERE k.CustomerId = CustomerId ORDER BY k.ContactId LIMIT 1;
        ELSE
            INSERT INTO CustomerContact (ContactId, CustomerId, PersonName, Email, ContactNo) VALUES (UUID(), CustomerId, PersonName, Email, ContactNo);
        END IF;
    END IF;
    IF IFNULL(BankName, '') <> '' THEN
        IF EXISTS (SELECT 1 FROM CustomerBank b WHERE b.CustomerId = CustomerId) THEN
            UPDATE CustomerBank b SET b.BankName = BankName, b.BranchName = BranchName, b.ACCNo = AccNo, b.IFSCNo = IFSCCode,
                b.MICRNo = MICRCode, b.CityId = NULLIF(CityId, 0)
            WHERE b.CustomerId = CustomerId ORDER BY b.CustomerBankId LIMIT 1;
        ELSE
            INSERT INTO CustomerBank (CustomerBankId, CustomerId, BankName, BranchName, ACCNo, IFSCNo, MICRNo, CityId)
            VALUES (UUID(), CustomerId, BankName, BranchName, AccNo, IFSCCode, MICRCode, NULLIF(CityId, 0));
        END IF;
    END IF;
END //

DROP PROCEDURE IF EXISTS CheckCustomerOrSupplierName //
CREATE PROCEDURE CheckCustomerOrSupplierName(IN CustomerName VARCHAR(300), IN EntityId INT, IN CustomerId CHAR(36))
BEGIN
    SELECT COUNT(*) FROM CustomerMaster c
    WHERE c.CustomerName = CustomerName AND c.EntityId = EntityId AND c.CustomerId <> IFNULL(CustomerId, '');
END //

DROP PROCEDURE IF EXISTS CheckCustomerOrSupplierCode //
CREATE PROCEDURE CheckCustomerOrSupplierCode(IN CustomerCode VARCHAR(100), IN EntityId INT, IN CustomerId CHAR(36))
BEGIN
    SELECT COUNT(*) FROM CustomerMaster c
    WHERE c.CustomerCode = CustomerCode AND c.EntityId = EntityId AND c.CustomerId <> IFNULL(CustomerId, '');
END //

DROP PROCEDURE IF EXISTS FetchLocationDetailsById //
CREATE PROCEDURE FetchLocationDetailsById(IN LocationId CHAR(36))
BEGIN
    SELECT a.LocationId, a.CustomerId, a.Street, a.Area, a.CityId, ci.CityName, s.StateId, s.StateName, co.CountryId, co.CountryName,
        a.Pincode, a.IsBilling, a.IsShipping
    FROM CustomerAddress a LEFT JOIN CityMaster ci ON ci.CityId = a.CityId LEFT JOIN StateMaster s ON s.StateId = ci.StateId
    LEFT JOIN CountryMaster co ON co.CountryId = s.CountryId
    WHERE a.LocationId = LocationId;
END //

DROP PROCEDURE IF EXISTS FetchLocationDetails //
CREATE PROCEDURE FetchLocationDetails(IN CustomerId CHAR(36))
BEGIN
    SELECT a.LocationId, a.CustomerId, a.Street, a.Area, a.CityId, ci.CityName, s.StateId, s.StateName, co.CountryId, co.CountryName,
        a.Pincode, a.IsBilling, a.IsShipping
    FROM CustomerAddress a LEFT JOIN CityMaster ci ON ci.CityId = a.CityId LEFT JOIN StateMaster s ON s.StateId = ci.StateId
    LEFT JOIN CountryMaster co ON co.CountryId = s.CountryId
    WHERE a.CustomerId = CustomerId;
END //

DROP PROCEDURE IF EXISTS LedgerGroupSelect //
CREATE PROCEDURE LedgerGroupSelect(IN EntityId INT)
BEGIN
    SELECT l.LedgerGroupId, l.LedgerGroupName FROM LedgerGroup l
    WHERE l.EntityId IS NULL OR l.EntityId = EntityId ORDER BY l.LedgerGroupName;
END //

-- Bank master -----------------------------------------------------------------------------

DROP PROCEDURE IF EXISTS FetchBankDetail //
CREATE PROCEDURE FetchBankDetail()
BEGIN
    SELECT b.BankId, b.BankName FROM BankMaster b ORDER BY b.BankName;
END //

DROP PROCEDURE IF EXISTS InsertBankMaster //
CREATE PROCEDURE InsertBankMaster(IN BankName VARCHAR(200))
BEGIN
    INSERT INTO BankMaster (BankName) VALUES (BankName);
END //

DROP PROCEDURE IF EXISTS UpdateBankMaster //
CREATE PROCEDURE UpdateBankMaster(IN BankId INT, IN BankName VARCHAR(200))
BEGIN
    UPDATE BankMaster b SET b.BankName = BankName WHERE b.BankId = BankId;
END //

DROP PROCEDURE IF EXISTS DeleteBankName //
CREATE PROCEDURE DeleteBankName(IN BankId INT)
BEGIN
    DELETE b FROM BankMaster b WHERE b.BankId = BankId;
END //

-- Customer type, category and group: GetXCode answers the next code of the entity ----------

DROP PROCEDURE IF EXISTS GetTypeCode //
CREATE PROCEDURE GetTypeCode(IN EntityId INT)
BEGIN
    SELECT LPAD(COUNT(*) + 1, 3, '0') AS TypeCode FROM CustomerTypeMaster t WHERE t.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS GetCategoryCode //
CREATE PROCEDURE GetCategoryCode(IN EntityId INT)
BEGIN
    SELECT LPAD(COUNT(*) + 1, 3, '0') AS CategoryCode FROM CustomerCategoryMaster k WHERE k.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS GetGroupCode //
CREATE PROCEDURE GetGroupCode(IN EntityId INT)
BEGIN
    SELECT LPAD(COUNT(*) + 1, 3, '0') AS GroupCode FROM CustomerGroupMaster g WHERE g.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS InsertCustomerTypeDetails //
CREATE PROCEDURE InsertCustomerTypeDetails(IN Id CHAR(36), IN Code VARCHAR(50), IN Name VARCHAR(200), IN ShortCode VARCHAR(50), IN EntityId INT)
BEGIN
    INSERT INTO CustomerTypeMaster (CustomerTypeId, EntityId, TypeCode, TypeName, TypeShortCode) VALUES (UUID(), EntityId, Code, Name, ShortCode);
END //

DROP PROCEDURE IF EXISTS UpdateCustomerTypeDetails //
CREATE PROCEDURE UpdateCustomerTypeDetails(IN Id CHAR(36), IN Code VARCHAR(50), IN Name VARCHAR(200), IN ShortCode VARCHAR(50), IN EntityId INT)
BEGIN
    UPDATE CustomerTypeMaster t SET t.TypeCode = Code, t.TypeName = Name, t.TypeShortCode = ShortCode WHERE t.CustomerTypeId = Id;
END //

DROP PROCEDURE IF EXISTS DeleteCustomerTypeDetails //
CREATE PROCEDURE DeleteCustomerTypeDetails(IN Id CHAR(36))
BEGIN
    DELETE t FROM CustomerTypeMaster t WHERE t.CustomerTypeId = Id;
END //

DROP PROCEDURE IF EXISTS InsertCustomerCategoryDetails //
CREATE PROCEDURE InsertCustomerCategoryDetails(IN Id CHAR(36), IN Code VARCHAR(50), IN Name VARCHAR(200), IN ShortCode VARCHAR(50), IN EntityId INT)
BEGIN
    INSERT INTO CustomerCategoryMaster (CustomerCategoryId, EntityId, CategoryCode, CategoryName, CategoryShortCode) VALUES (UUID(), EntityId, Code, Name, ShortCode);
END //

DROP PROCEDURE IF EXISTS UpdateCustomerCategoryDetails //
CREATE PROCEDURE UpdateCustomerCategoryDetails(IN Id CHAR(36), IN Code VARCHAR(50), IN Name VARCHAR(200), IN ShortCode VARCHAR(50), IN EntityId INT)
BEGIN
    UPDATE CustomerCategoryMaster k SET k.CategoryCode = Code, k.CategoryName = Name, k.CategoryShortCode = ShortCode WHERE k.CustomerCategoryId = Id;
END //

DROP PROCEDURE IF EXISTS DeleteCustomerCategoryDetails //
CREATE PROCEDURE DeleteCustomerCategoryDetails(IN Id CHAR(36))
BEGIN
    DELETE k FROM CustomerCategoryMaster k WHERE k.CustomerCategoryId = Id;
END //

DROP PROCEDURE IF EXISTS InsertCustomerGroupDetails //
CREATE PROCEDURE InsertCustomerGroupDetails(IN Id CHAR(36), IN Code VARCHAR(50), IN Name VARCHAR(200), IN ShortCode VARCHAR(50), IN EntityId INT)
BEGIN
    INSERT INTO CustomerGroupMaster (CustomerGroupId, EntityId, GroupCode, GroupName, GroupShortCode) VALUES (UUID(), EntityId, Code, Name, ShortCode);
END //

DROP PROCEDURE IF EXISTS UpdateCustomerGroupDetails //
CREATE PROCEDURE UpdateCustomerGroupDetails(IN Id CHAR(36), IN Code VARCHAR(50), IN Name VARCHAR(200), IN ShortCode VARCHAR(50), IN EntityId INT)
BEGIN
    UPDATE CustomerGroupMaster g SET g.GroupCode = Code, g.GroupName = Name, g.GroupShortCode = ShortCode WHERE g.CustomerGroupId = Id;
END //

DROP PROCEDURE IF EXISTS DeleteCustomerGroupDetails //
CREATE PROCEDURE DeleteCustomerGroupDetails(IN Id CHAR(36))
BEGIN
    DELETE g FROM CustomerGroupMaster g WHERE g.CustomerGroupId = Id;
END //

-- How many customers use the given type, category or group.
DROP PROCEDURE IF EXISTS CheckDelete //
CREATE PROCEDURE CheckDelete(IN CustomerTypeId CHAR(36), IN CustomerCategoryId CHAR(36), IN CustomerGroupId CHAR(36))
BEGIN
    SELECT COUNT(*) FROM CustomerMaster c
    WHERE c.CustomerTypeId = CustomerTypeId OR c.CustomerCategoryId = CustomerCategoryId OR c.CustomerGroupId = CustomerGroupId;
END //

-- Common data; gate numbers are its group 'GateNo' -----------------------------------------

DROP PROCEDURE IF EXISTS FetchCommonDataGroupWise //
CREATE PROCEDURE FetchCommonDataGroupWise(IN GroupName VARCHAR(100), IN EntityId INT)
BEGIN
    SELECT d.CommonDataId, d.GroupName, d.DataValue, d.EntityId, d.PlantId FROM CommonData d
    WHERE d.GroupName = GroupName AND (IFNULL(EntityId, 0) = 0 OR d.EntityId = EntityId) ORDER BY d.DataValue;
END //

DROP PROCEDURE IF EXISTS FetchCommonDataIDWise //
CREATE PROCEDURE FetchCommonDataIDWise(IN CommonDataId INT)
BEGIN
    SELECT d.CommonDataId, d.GroupName, d.DataValue, d.EntityId, d.PlantId FROM CommonData d WHERE d.CommonDataId = CommonDataId;
END //

DROP PROCEDURE IF EXISTS InsertGateNoDetails //
CREATE PROCEDURE InsertGateNoDetails(IN GateNo VARCHAR(300), IN EntityId INT, IN PlantId INT)
BEGIN
    INSERT INTO CommonData (GroupName, DataValue, EntityId, PlantId) VALUES ('GateNo', GateNo, EntityId, PlantId);
END //

DROP PROCEDURE IF EXISTS UpdateGateNoDetails //
CREATE PROCEDURE UpdateGateNoDetails(IN CommonDataId INT, IN GateNo VARCHAR(300))
BEGIN
    UPDATE CommonData d SET d.DataValue = GateNo WHERE d.CommonDataId = CommonDataId AND d.GroupName = 'GateNo';
END //

DROP PROCEDURE IF EXISTS DeleteGateNoDetails //
CREATE PROCEDURE DeleteGateNoDetails(IN CommonDataId INT)
BEGIN
    DELETE d FROM CommonData d WHERE d.CommonDataId = CommonDataId AND d.GroupName = 'GateNo';
END //

-- Special requirements and departments ------------------------------------------------------

DROP PROCEDURE IF EXISTS FetchSpRequirementDetail //
CREATE PROCEDURE FetchSpRequirementDetail(IN SpRequirementId CHAR(36), IN EntityId INT)
BEGIN
    SELECT r.SpRequirementId, r.RequirementCode AS Code, r.RequirementName, r.DepartmentId, d.DepartmentName, r.ProcessId, pm.ProcessName,
        p.ParameterId, p.ParameterName
    FROM SpRequirementMaster r
    LEFT JOIN SpRequirementParameter p ON p.SpRequirementId = r.SpRequirementId
    LEFT JOIN DepartmentMaster d ON d.DepartmentId = r.DepartmentId
    LEFT JOIN ProcessMaster pm ON pm.ProcessId = r.ProcessId
    WHERE (IFNULL(SpRequirementId, '00000000-0000-0000-0000-000000000000') = '00000000-0000-0000-0000-000000000000' OR r.SpRequirementId = SpRequirementId)
        AND (IFNULL(EntityId, 0) = 0 OR r.EntityId = EntityId)
    ORDER BY r.RequirementName, p.ParameterName;
END //

DROP PROCEDURE IF EXISTS DeleteRequirementParameter //
CREATE PROCEDURE DeleteRequirementParameter(IN ParameterId CHAR(36))
BEGIN
    DELETE p FROM SpRequirementParameter p WHERE p.ParameterId = ParameterId;
END //

DROP PROCEDURE IF EXISTS InsertIntoSpRequirementMaster //
CREATE PROCEDURE InsertIntoSpRequirementMaster(IN SpRequirementId CHAR(36), IN Code VARCHAR(50), IN Name VARCHAR(300), IN DepartmentId INT,
    IN ProcessId CHAR(36), IN ParameterName VARCHAR(300), IN EntityId INT)
BEGIN
    DECLARE vId CHAR(36) DEFAULT UUID();
    IF IFNULL(ParameterName, '') <> '' THEN
        INSERT INTO SpRequirementParameter (ParameterId, SpRequirementId, ParameterName) VALUES (UUID(), vId, ParameterName);
    END IF;
    INSERT INTO SpRequirementMaster (SpRequirementId, EntityId, RequirementCode, RequirementName, DepartmentId, ProcessId)
    VALUES (vId, EntityId, Code, Name, NULLIF(DepartmentId, 0), NULLIF(ProcessId, '00000000-0000-0000-0000-000000000000'));
END //

-- Changes the requirement, and adds ParameterName as one more of its parameters when given.
DROP PROCEDURE IF EXISTS UpdateSpRequirementMaster //
CREATE PROCEDURE UpdateSpRequirementMaster(IN SpRequirementId CHAR(36), IN Code VARCHAR(50), IN Name VARCHAR(300), IN DepartmentId INT,
    IN ProcessId CHAR(36), IN ParameterName VARCHAR(300), IN EntityId INT)
BEGIN
    IF IFNULL(ParameterName, '') <> '' THEN
        INSERT INTO SpRequirementParameter (ParameterId, SpRequirementId, ParameterName) VALUES (UUID(), SpRequirementId, ParameterName);
    END IF;
    UPDATE SpRequirementMaster r SET r.RequirementCode = Code, r.RequirementName = Name, r.DepartmentId = NULLIF(DepartmentId, 0),
        r.ProcessId = NULLIF(ProcessId, '00000000-0000-0000-0000-000000000000')
    WHERE r.SpRequirementId = SpRequirementId;
END //

DROP PROCEDURE IF EXISTS DeleteFromSpRequirement //
CREATE PROCEDURE DeleteFromSpRequirement(IN SpRequirementId CHAR(36))
BEGIN
    DELETE p FROM SpRequirementParameter p WHERE p.SpRequirementId = SpRequirementId;
    DELETE r FROM SpRequirementMaster r WHERE r.SpRequirementId = SpRequirementId;
END //

DROP PROCEDURE IF EXISTS CheckCodeDuplicate //
CREATE PROCEDURE CheckCodeDuplicate(IN Code VARCHAR(50), IN SpRequirementId CHAR(36), IN EntityId INT)
BEGIN
    SELECT COUNT(*) FROM SpRequirementMaster r
    WHERE r.RequirementCode = Code AND r.SpRequirementId <> IFNULL(SpRequirementId, '') AND (IFNULL(EntityId, 0) = 0 OR r.EntityId = EntityId);
END //

DROP PROCEDURE IF EXISTS FetchProductionProcessMappingWithProcessNameEquipSPRequire //
CREATE PROCEDURE FetchProductionProcessMappingWithProcessNameEquipSPRequire(IN CastingId CHAR(36))
BEGIN
    SELECT m.MappingId, m.CastingId, m.ProcessId, p.ProcessName, m.SequenceNo, m.EquipmentName, m.SpRequirementId, r.RequirementName
    FROM ProductionProcessMapping m JOIN ProcessMaster p ON p.ProcessId = m.ProcessId
    LEFT JOIN SpRequirementMaster r ON r.SpRequirementId = m.SpRequirementId
    WHERE m.CastingId = CastingId ORDER BY m.SequenceNo;
END //

DROP PROCEDURE IF EXISTS Fetch_ProductionProcessMapping_With_ProcessName_Employee //
CREATE PROCEDURE Fetch_ProductionProcessMapping_With_ProcessName_Employee(IN CastingId CHAR(36))
BEGIN
    SELECT m.MappingId, m.CastingId, m.ProcessId, p.ProcessName, m.SequenceNo, m.EmployeeId, e.EmployeeName
    FROM ProductionProcessMapping m JOIN ProcessMaster p ON p.ProcessId = m.ProcessId
    LEFT JOIN EmployeeMaster e ON e.EmployeeId = m.EmployeeId
    WHERE m.CastingId = CastingId ORDER BY m.SequenceNo;
END //

DROP PROCEDURE IF EXISTS FetchDepartment //
CREATE PROCEDURE FetchDepartment(IN EntityId INT)
BEGIN
    SELECT d.DepartmentId, d.DepartmentName, d.SysDepartmentId, s.SysDepartmentName
    FROM DepartmentMaster d LEFT JOIN SystemDepartment s ON s.SysDepartmentId = d.SysDepartmentId
    WHERE IFNULL(EntityId, 0) = 0 OR d.EntityId = EntityId ORDER BY d.DepartmentName;
END //

DROP PROCEDURE IF EXISTS FetchSystemDepartment //
CREATE PROCEDURE FetchSystemDepartment()
BEGIN
    SELECT s.SysDepartmentId, s.SysDepartmentName FROM SystemDepartment s ORDER BY s.SysDepartmentName;
END //

-- Process master; deleting blocks a process, unblocking brings it back ---------------------

DROP PROCEDURE IF EXISTS FetchProcessNameCode //
CREATE PROCEDURE FetchProcessNameCode()
BEGIN
    SELECT p.ProcessId, p.ProcessCode, p.ProcessName FROM ProcessMaster p WHERE p.IsDeleted = 0 ORDER BY p.Sequence, p.ProcessName;
END //

DROP PROCEDURE IF EXISTS Fetch_ProcessName //
CREATE PROCEDURE Fetch_ProcessName(IN DepartmentId INT, IN EntityId INT)
BEGIN
    SELECT p.ProcessId, p.ProcessCode, p.ProcessName, p.DepartmentId, p.Sequence FROM ProcessMaster p
    WHERE p.IsDeleted = 0 AND (IFNULL(DepartmentId, 0) = 0 OR p.DepartmentId = DepartmentId) AND (IFNULL(EntityId, 0) = 0 OR p.EntityId = EntityId)
    ORDER BY p.Sequence, p.ProcessName;
END //

DROP PROCEDURE IF EXISTS FetchProcessName //
CREATE PROCEDURE FetchProcessName(IN ProcessId CHAR(36))
BEGIN
    SELECT p.ProcessId, p.ProcessCode, p.ProcessName, p.DepartmentId, d.DepartmentName, p.Sequence, p.IsInspection, p.IsFoundryReturn, p.IsDeleted
    FROM ProcessMaster p LEFT JOIN DepartmentMaster d ON d.DepartmentId = p.DepartmentId WHERE p.ProcessId = ProcessId;
END //

DROP PROCEDURE IF EXISTS FetchProcessParameter //
CREATE PROCEDURE FetchProcessParameter(IN EntityId INT)
BEGIN
    SELECT DISTINCT pp.ParameterName FROM ProcessParameter pp JOIN ProcessMaster p ON p.ProcessId = pp.ProcessId
    WHERE IFNULL(EntityId, 0) = 0 OR p.EntityId = EntityId ORDER BY pp.ParameterName;
END //

DROP PROCEDURE IF EXISTS FetchProcessParameterMapping //
CREATE PROCEDURE FetchProcessParameterMapping(IN ProcessId CHAR(36))
BEGIN
    SELECT pp.ParameterId, pp.ProcessId, pp.ParameterName FROM ProcessParameter pp WHERE pp.ProcessId = ProcessId ORDER BY pp.ParameterName;
END //

-- The next free sequence number of the entity's processes.
DROP PROCEDURE IF EXISTS Fetch_SequenceNo //
CREATE PROCEDURE Fetch_SequenceNo(IN EntityId INT)
BEGIN
    SELECT IFNULL(MAX(p.Sequence), 0) + 1 AS SequenceNo FROM ProcessMaster p WHERE IFNULL(EntityId, 0) = 0 OR p.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS FetchProcessDetails //
CREATE PROCEDURE FetchProcessDetails(IN EntityId INT)
BEGIN
    SELECT p.ProcessId, p.ProcessCode, p.ProcessName, p.DepartmentId, d.DepartmentName, p.Sequence, p.IsInspection, p.IsFoundryReturn, p.IsDeleted
    FROM ProcessMaster p LEFT JOIN DepartmentMaster d ON d.DepartmentId = p.DepartmentId
    WHERE IFNULL(EntityId, 0) = 0 OR p.EntityId = EntityId ORDER BY p.Sequence, p.ProcessName;
END //

DROP PROCEDURE IF EXISTS FetchFoundryReturnDetais //
CREATE PROCEDURE FetchFoundryReturnDetais()
BEGIN
    SELECT p.ProcessId, p.ProcessCode, p.ProcessName FROM ProcessMaster p WHERE p.IsFoundryReturn = 1 AND p.IsDeleted = 0 ORDER BY p.ProcessName;
END //

DROP PROCEDURE IF EXISTS CheckProcessCodeExist //
CREATE PROCEDURE CheckProcessCodeExist(IN ProcessCode VARCHAR(50), IN ProcessId CHAR(36), IN EntityId INT)
BEGIN
    SELECT COUNT(*) FROM ProcessMaster p
    WHERE p.ProcessCode = ProcessCode AND p.ProcessId <> IFNULL(ProcessId, '') AND (IFNULL(EntityId, 0) = 0 OR p.EntityId = EntityId);
END //

DROP PROCEDURE IF EXISTS CheckProcessUseOrNot //
CREATE PROCEDURE CheckProcessUseOrNot(IN ProcessId CHAR(36))
BEGIN
    SELECT COUNT(*) FROM ProductionProcessMapping m WHERE m.ProcessId = ProcessId;
END //

DROP PROCEDURE IF EXISTS CheckMenuNameExist //
CREATE PROCEDURE CheckMenuNameExist(IN MenuName VARCHAR(200))
BEGIN
    SELECT COUNT(*) FROM MenuMaster m WHERE m.Name = MenuName;
END //

DROP PROCEDURE IF EXISTS InsertProcessMaster //
CREATE PROCEDURE InsertProcessMaster(IN ProcessId CHAR(36), IN ProcessCode VARCHAR(50), IN ProcessName VARCHAR(200), IN DepartmentId INT,
    IN SequenceNo INT, IN IsInspection TINYINT(1), IN IsFoundryReturn TINYINT(1), IN ParameterName VARCHAR(200), IN EntityId INT)
BEGIN
    DECLARE vId CHAR(36) DEFAULT UUID();
    IF IFNULL(ParameterName, '') <> '' THEN
        INSERT INTO ProcessParameter (ProcessId, ParameterName) VALUES (vId, ParameterName);
    END IF;
    INSERT INTO ProcessMaster (ProcessId, EntityId, ProcessCode, ProcessName, DepartmentId, Sequence, IsInspection, IsFoundryReturn)
    VALUES (vId, EntityId, ProcessCode, ProcessName, NULLIF(DepartmentId, 0), SequenceNo, IsInspection, IsFoundryReturn);
END //

-- Changes the process, and maps ParameterName to it as one more parameter when given.
DROP PROCEDURE IF EXISTS UpdateProcessMaster //
CREATE PROCEDURE UpdateProcessMaster(IN ProcessId CHAR(36), IN ProcessCode VARCHAR(50), IN ProcessName VARCHAR(200), IN DepartmentId INT,
    IN SequenceNo INT, IN IsInspection TINYINT(1), IN IsFoundryReturn TINYINT(1), IN ParameterName VARCHAR(200), IN EntityId INT)
BEGIN
    IF IFNULL(ParameterName, '') <> '' THEN
        INSERT INTO ProcessParameter (ProcessId, ParameterName) VALUES (ProcessId, ParameterName);
    END IF;
    UPDATE ProcessMaster p SET p.ProcessCode = ProcessCode, p.ProcessName = ProcessName, p.DepartmentId = NULLIF(DepartmentId, 0),
        p.Sequence = SequenceNo, p.IsInspection = IsInspection, p.IsFoundryReturn = IsFoundryReturn
    WHERE p.ProcessId = ProcessId;
END //

DROP PROCEDURE IF EXISTS ProcessUpate //
CREATE PROCEDURE ProcessUpate(IN ProcessId CHAR(36), IN ProcessCode VARCHAR(50), IN ProcessName VARCHAR(200))
BEGIN
    UPDATE ProcessMaster p SET p.ProcessCode = ProcessCode, p.ProcessName = ProcessName WHERE p.ProcessId = ProcessId;
END //

DROP PROCEDURE IF EXISTS DeleteProcessMaster //
CREATE PROCEDURE DeleteProcessMaster(IN ProcessId CHAR(36))
BEGIN
    UPDATE ProcessMaster p SET p.IsDeleted = 1 WHERE p.ProcessId = ProcessId;
END //

DROP PROCEDURE IF EXISTS UnblockProcessMaster //
CREATE PROCEDURE UnblockProcessMaster(IN ProcessId CHAR(36))
BEGIN
    UPDATE ProcessMaster p SET p.IsDeleted = 0 WHERE p.ProcessId = ProcessId;
END //

-- Units of measurement; deleting blocks a unit, unblocking brings it back -------------------

DROP PROCEDURE IF EXISTS FetchUOM //
CREATE PROCEDURE FetchUOM(IN IsAll INT)
BEGIN
    SELECT u.UOMId, u.UOM, u.IsActive FROM UOMMaster u WHERE IsAll = 1 OR u.IsActive = 1 ORDER BY u.UOM;
END //

DROP PROCEDURE IF EXISTS FetchUOMDetails //
CREATE PROCEDURE FetchUOMDetails()
BEGIN
    SELECT u.UOMId, u.UOM, u.IsActive FROM UOMMaster u ORDER BY u.UOM;
END //

DROP PROCEDURE IF EXISTS InsertUOMMaster //
CREATE PROCEDURE InsertUOMMaster(IN UOM VARCHAR(50))
BEGIN
    INSERT INTO UOMMaster (UOMId, UOM) VALUES (UUID(), UOM);
END //

DROP PROCEDURE IF EXISTS UpdateUOMMaster //
CREATE PROCEDURE UpdateUOMMaster(IN UOMId CHAR(36), IN UOM VARCHAR(50))
BEGIN
    UPDATE UOMMaster u SET u.UOM = UOM WHERE u.UOMId = UOMId;
END //

DROP PROCEDURE IF EXISTS DeleteUOMDetails //
CREATE PROCEDURE DeleteUOMDetails(IN UOMId CHAR(36))
BEGIN
    UPDATE UOMMaster u SET u.IsActive = 0 WHERE u.UOMId = UOMId;
END //

DROP PROCEDURE IF EXISTS UnblockUOMDetails //
CREATE PROCEDURE UnblockUOMDetails(IN UOMId CHAR(36))
BEGIN
    UPDATE UOMMaster u SET u.IsActive = 1 WHERE u.UOMId = UOMId;
END //

DROP PROCEDURE IF EXISTS CheckUOMExists //
CREATE PROCEDURE CheckUOMExists(IN UOM VARCHAR(50), IN UOMId CHAR(36))
BEGIN
    SELECT COUNT(*) FROM UOMMaster u WHERE u.UOM = UOM AND u.UOMId <> IFNULL(UOMId, '');
END //

DELIMITER ;
