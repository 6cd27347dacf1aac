DELIMITER //

-- The company, then its plants.
DROP PROCEDURE IF EXISTS GetCompanyDetail //
CREATE PROCEDURE GetCompanyDetail(IN EntityId INT)
BEGIN
    SELECT co.EntityId, co.NameOfOrganization, co.CompanyCode, co.Address, co.GSTNo, co.EmailId, co.MobileNo
    FROM CompanyMaster co WHERE co.EntityId = EntityId;
    SELECT p.PlantId, p.PlantName, p.PlantCode FROM PlantMaster p WHERE p.EntityId = EntityId AND p.IsDeleted = 0 ORDER BY p.PlantName;
END //

-- The customer flag of the job return's party.
DROP PROCEDURE IF EXISTS GetCustomerFlag //
CREATE PROCEDURE GetCustomerFlag(IN InwardId BIGINT)
BEGIN
    SELECT c.CustomerId, c.CustomerName, c.CustomerFlag FROM JobReturn r JOIN CustomerMaster c ON c.CustomerId = r.SupplierId
    WHERE r.JobReturnId = InwardId;
END //

DELIMITER ;
