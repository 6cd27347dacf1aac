DELIMITER //

DROP PROCEDURE IF EXISTS NotificationPerDayProduction //
CREATE PROCEDURE NotificationPerDayProduction(IN Type VARCHAR(100), IN Title VARCHAR(300), IN Description TEXT, IN CreatedOn DATETIME)
BEGIN
    INSERT INTO NotificationLog (NotificationId, NotificationType, Title, Note, CreatedOn) VALUES (UUID(), Type, Title, Description, CreatedOn);
END //

DROP PROCEDURE IF EXISTS NotificationTodayInward //
CREATE PROCEDURE NotificationTodayInward(IN Type VARCHAR(100), IN Title VARCHAR(300), IN Description TEXT, IN CreatedOn DATETIME)
BEGIN
    INSERT INTO NotificationLog (NotificationId, NotificationType, Title, Note, CreatedOn) VALUES (UUID(), Type, Title, Description, CreatedOn);
END //

DELIMITER ;
