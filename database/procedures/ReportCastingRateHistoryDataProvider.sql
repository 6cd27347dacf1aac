DELIMITER //

DROP PROCEDURE IF EXISTS GetReportMarketingCustomer //
CREATE PROCEDURE GetReportMarketingCustomer(IN EntityId INT,
    IN PlantId VARCHAR(200),
    IN CustomerFlag VARCHAR(5),
    IN CodeOrName TINYINT(1),
    IN IsAllCustomers INT)
BEGIN
    SELECT c.CustomerId, IF(IFNULL(CodeOrName, 0) = 1, c.CustomerCode, c.CustomerName) AS CustomerName, c.CustomerCode
    FROM CustomerMaster c
    WHERE c.EntityId = EntityId AND c.IsActive = 1
      AND (IFNULL(CustomerFlag, '') = '' OR c.CustomerFlag = CustomerFlag)
      AND (IFNULL(PlantId, '') = '' OR FIND_IN_SET(c.PlantId, PlantId) > 0)
      AND (IFNULL(IsAllCustomers, 0) = 1 OR EXISTS (SELECT 1 FROM OrderMaster o WHERE o.CustomerId = c.CustomerId AND o.IsDeleted = 0))
    ORDER BY 2;
END //

DELIMITER ;
