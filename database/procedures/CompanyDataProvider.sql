DELIMITER //

DROP PROCEDURE IF EXISTS InsertCompany //
CREATE PROCEDURE InsertCompany(IN NameOfOrganization VARCHAR(300), IN CompanyCode VARCHAR(50), IN Address VARCHAR(500), IN GSTNo VARCHAR(50),
    IN EmailId VARCHAR(200), IN MobileNo VARCHAR(50), IN UserId INT)
BEGIN
    INSERT INTO CompanyMaster (NameOfOrganization, CompanyCode, Address, GSTNo, EmailId, MobileNo, CreatedBy)
    VALUES (NameOfOrganization, CompanyCode, Address, GSTNo, EmailId, MobileNo, UserId);
    SELECT LAST_INSERT_ID() AS EntityId;
END //

DROP PROCEDURE IF EXISTS UpdateCompany //
CREATE PROCEDURE UpdateCompany(IN EntityId INT, IN NameOfOrganization VARCHAR(300), IN CompanyCode VARCHAR(50), IN Address VARCHAR(500),
    IN GSTNo VARCHAR(50), IN EmailId VARCHAR(200), IN MobileNo VARCHAR(50), IN UserId INT)
BEGIN
    UPDATE CompanyMaster c
    SET c.NameOfOrganization = NameOfOrganization, c.CompanyCode = CompanyCode, c.Address = Address, c.GSTNo = GSTNo,
        c.EmailId = EmailId, c.MobileNo = MobileNo, c.ModifiedBy = UserId, c.ModifiedOn = NOW()
    WHERE c.EntityId = EntityId AND c.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS DeleteCompany //
CREATE PROCEDURE DeleteCompany(IN EntityId INT, IN UserId INT)
BEGIN
    UPDATE CompanyMaster c SET c.IsDeleted = 1, c.ModifiedBy = UserId, c.ModifiedOn = NOW() WHERE c.EntityId = EntityId AND c.IsDeleted = 0;
END //

-- CompanyDataProvider: the lookups of the purchase pages.

DROP PROCEDURE IF EXISTS GetAllCompany //
CREATE PROCEDURE GetAllCompany()
BEGIN
    SELECT c.EntityId, c.NameOfOrganization FROM CompanyMaster c WHERE c.IsDeleted = 0 ORDER BY c.EntityId;
END //

DELIMITER ;
