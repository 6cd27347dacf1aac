DELIMITER //

DROP PROCEDURE IF EXISTS PrintCustomerCode //
CREATE PROCEDURE PrintCustomerCode(IN UserId INT, IN PrintCustomerCode TINYINT)
BEGIN
    UPDATE UserMaster u SET u.PrintCustomerCode = PrintCustomerCode WHERE u.UserId = UserId AND u.IsDeleted = 0;
END //

DELIMITER ;
