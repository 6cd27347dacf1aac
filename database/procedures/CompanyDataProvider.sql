-- CompanyDataProvider (M4 part).
DELIMITER //

DROP PROCEDURE IF EXISTS GetAllCompany //
CREATE PROCEDURE GetAllCompany()
BEGIN
    SELECT c.EntityId, c.NameOfOrganization FROM CompanyMaster c WHERE c.IsDeleted = 0 ORDER BY c.EntityId;
END //

DELIMITER ;
