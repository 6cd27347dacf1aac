DELIMITER //

DROP PROCEDURE IF EXISTS NotificationPerDayProduction //
CREATE PROCEDURE NotificationPerDayProduction(IN Type VARCHAR(100), IN Title VARCHAR(300), IN CreatedOn DATETIME)
BEGIN
    INSERT INTO Notification (Type, Title, CreatedOn) VALUES (Type, Title, CreatedOn);
END //

DROP PROCEDURE IF EXISTS NotificationTodayInward //
CREATE PROCEDURE NotificationTodayInward(IN Type VARCHAR(100), IN Title VARCHAR(300), IN CreatedOn DATETIME)
BEGIN
    INSERT INTO Notification (Type, Title, CreatedOn) VALUES (Type, Title, CreatedOn);
END //

DELIMITER ;
