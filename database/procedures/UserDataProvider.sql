-- UserDataProvider (M4 part).
DELIMITER //

DROP PROCEDURE IF EXISTS FetchUserName //
CREATE PROCEDURE FetchUserName(IN UserId INT)
BEGIN
    SELECT u.UserId, u.UserName FROM UserMaster u WHERE u.UserId = UserId;
END //

DELIMITER ;
