DELIMITER //

DROP PROCEDURE IF EXISTS InsertReminder //
CREATE PROCEDURE InsertReminder(IN ReminderId CHAR(36), IN ReminderDate DATETIME, IN ReminderTime VARCHAR(20), IN Note TEXT,
    IN ReminderCreateForUser BIGINT, IN CreatedBy BIGINT, IN ModifiedBy BIGINT, IN SenderConfirmReq TINYINT, IN IsSenderApproved TINYINT)
BEGIN
    INSERT INTO ReminderMaster (ReminderId, ReminderDate, ReminderTime, Note, ReminderCreateForUser, CreatedBy, ModifiedBy, SenderConfirmReq, IsSenderApproved)
    VALUES (ReminderId, ReminderDate, ReminderTime, Note, ReminderCreateForUser, CreatedBy, ModifiedBy, SenderConfirmReq, IsSenderApproved);
END //

DROP PROCEDURE IF EXISTS GetSendReminders //
CREATE PROCEDURE GetSendReminders(IN ReminderFromUserId BIGINT, IN ReadReminders TINYINT, IN UnReadReminders TINYINT, IN CreatedStartDate DATETIME,
    IN CreatedEndDate DATETIME, IN Title VARCHAR(300), IN PageSize BIGINT, IN PageNumber BIGINT)
BEGIN
    DECLARE vSize BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000);
    DECLARE vSkip BIGINT DEFAULT IF(PageNumber > 1, (PageNumber - 1) * vSize, 0);
    SELECT r.ReminderId AS ID, f.UserName AS UserFrom, t.UserName AS UserTo,
           CONCAT(DATE_FORMAT(r.ReminderDate, '%d-%m-%Y'), ' ', IFNULL(r.ReminderTime, '')) AS ReminderDateTime,
           DATE_FORMAT(r.CreatedOn, '%d-%m-%Y %H:%i') AS CreatedDateTime, r.Note, r.IsRead AS Isread,
           DATE_FORMAT(r.ReadOn, '%d-%m-%Y %H:%i') AS ReadOnDateTime, CAST(TIMESTAMPDIFF(MINUTE, r.CreatedOn, NOW()) AS CHAR) AS Difference,
           LEFT(r.Note, 50) AS Title, 'Reminder' AS IsNotificationOrReminder
    FROM ReminderMaster r
    LEFT JOIN UserMaster f ON f.UserId = r.CreatedBy
    LEFT JOIN UserMaster t ON t.UserId = r.ReminderCreateForUser
    WHERE r.CreatedBy = ReminderFromUserId AND r.CreatedOn >= CreatedStartDate AND r.CreatedOn < DATE_ADD(DATE(CreatedEndDate), INTERVAL 1 DAY)
      AND ((ReadReminders = 1 AND r.IsRead = 1) OR (UnReadReminders = 1 AND r.IsRead = 0) OR (ReadReminders = 0 AND UnReadReminders = 0))
      AND (IFNULL(Title, '') = '' OR r.Note LIKE CONCAT('%', Title, '%'))
    ORDER BY r.CreatedOn DESC
    LIMIT vSkip, vSize;
END //

DROP PROCEDURE IF EXISTS GetReceivedReminders //
CREATE PROCEDURE GetReceivedReminders(IN ReminderToUserId BIGINT, IN ReadReminders TINYINT, IN UnReadReminders TINYINT, IN CreatedStartDate DATETIME,
    IN CreatedEndDate DATETIME, IN AllNotification INT, IN PageSize BIGINT, IN PageNumber BIGINT)
BEGIN
    DECLARE vSize BIGINT DEFAULT IF(PageSize > 0, PageSize, 1000000);
    DECLARE vSkip BIGINT DEFAULT IF(PageNumber > 1, (PageNumber - 1) * vSize, 0);
    SELECT x.* FROM (
        SELECT r.ReminderId AS ID, f.UserName AS UserFrom, t.UserName AS UserTo,
               CONCAT(DATE_FORMAT(r.ReminderDate, '%d-%m-%Y'), ' ', IFNULL(r.ReminderTime, '')) AS ReminderDateTime,
               DATE_FORMAT(r.CreatedOn, '%d-%m-%Y %H:%i') AS CreatedDateTime, r.Note, r.IsRead AS Isread,
               DATE_FORMAT(r.ReadOn, '%d-%m-%Y %H:%i') AS ReadOnDateTime, CAST(TIMESTAMPDIFF(MINUTE, r.CreatedOn, NOW()) AS CHAR) AS Difference,
               LEFT(r.Note, 50) AS Title, 'Reminder' AS NotificationType, 'Reminder' AS IsNotificationOrReminder, r.CreatedOn AS SortOn
        FROM ReminderMaster r
        LEFT JOIN UserMaster f ON f.UserId = r.CreatedBy
        LEFT JOIN UserMaster t ON t.UserId = r.ReminderCreateForUser
        WHERE r.ReminderCreateForUser = ReminderToUserId
          AND ((ReadReminders = 1 AND r.IsRead = 1) OR (UnReadReminders = 1 AND r.IsRead = 0) OR (ReadReminders = 0 AND UnReadReminders = 0))
        UNION ALL
        SELECT n.NotificationId, f.UserName, t.UserName, NULL, DATE_FORMAT(n.CreatedOn, '%d-%m-%Y %H:%i'), n.Note, n.IsRead,
               DATE_FORMAT(n.ReadOn, '%d-%m-%Y %H:%i'), CAST(TIMESTAMPDIFF(MINUTE, n.CreatedOn, NOW()) AS CHAR), n.Title, n.NotificationType,
               'Notification', n.CreatedOn
        FROM NotificationLog n
        LEFT JOIN UserMaster f ON f.UserId = n.UserId
        LEFT JOIN UserMaster t ON t.UserId = n.UserIdTo
        WHERE AllNotification = 1 AND n.UserIdTo = ReminderToUserId
          AND ((ReadReminders = 1 AND n.IsRead = 1) OR (UnReadReminders = 1 AND n.IsRead = 0) OR (ReadReminders = 0 AND UnReadReminders = 0))
    ) x
    WHERE x.SortOn >= CreatedStartDate AND x.SortOn < DATE_ADD(DATE(CreatedEndDate), INTERVAL 1 DAY)
    ORDER BY x.SortOn DESC
    LIMIT vSkip, vSize;
END //

DROP PROCEDURE IF EXISTS GetReminderDetail //
CREATE PROCEDURE GetReminderDetail(IN ReminderId CHAR(36))
BEGIN
    SELECT r.ReminderDate, r.ReminderTime, r.Note, r.ReminderCreateForUser, r.CreatedBy, r.ModifiedBy, r.SenderConfirmReq, r.IsSenderApproved
    FROM ReminderMaster r WHERE r.ReminderId = ReminderId;
END //

DROP PROCEDURE IF EXISTS UpdateReminderIsRead //
CREATE PROCEDURE UpdateReminderIsRead(IN ReminderId CHAR(36))
BEGIN
    UPDATE ReminderMaster r SET r.IsRead = 1, r.ReadOn = NOW() WHERE r.ReminderId = ReminderId;
END //

DROP PROCEDURE IF EXISTS UpdateNotificationIsRead //
CREATE PROCEDURE UpdateNotificationIsRead(IN ReminderFromUserId BIGINT, IN ReminderId CHAR(36))
BEGIN
    UPDATE ReminderMaster r SET r.IsSenderNotificationRead = 1 WHERE r.ReminderId = ReminderId AND r.CreatedBy = ReminderFromUserId;
END //

DROP PROCEDURE IF EXISTS GetNotificationLog //
CREATE PROCEDURE GetNotificationLog(IN UserId INT, IN UserIdTo INT, IN StartDate DATETIME, IN EndDate DATETIME)
BEGIN
    SELECT n.NotificationId AS ID, f.UserName AS UserFrom, t.UserName AS UserTo, n.Title, n.Note, n.NotificationType, n.IsRead AS Isread,
           IF(n.IsRead = 1, 'Read', 'Unread') AS ReadOrNot, DATE_FORMAT(n.ReadOn, '%d-%m-%Y %H:%i') AS ReadOn,
           DATE_FORMAT(n.CreatedOn, '%d-%m-%Y %H:%i') AS CreatedOn, 'Notification' AS IsNotificationOrReminder,
           CAST(TIMESTAMPDIFF(MINUTE, n.CreatedOn, NOW()) AS CHAR) AS Diff
    FROM NotificationLog n
    LEFT JOIN UserMaster f ON f.UserId = n.UserId
    LEFT JOIN UserMaster t ON t.UserId = n.UserIdTo
    WHERE (UserId = 0 OR n.UserId = UserId) AND (UserIdTo = 0 OR n.UserIdTo = UserIdTo)
      AND n.CreatedOn >= StartDate AND n.CreatedOn < DATE_ADD(DATE(EndDate), INTERVAL 1 DAY)
    ORDER BY n.CreatedOn DESC;
END //

DROP PROCEDURE IF EXISTS UpdateNotificationLogIsRead //
CREATE PROCEDURE UpdateNotificationLogIsRead(IN NotificationId CHAR(36))
BEGIN
    UPDATE NotificationLog n SET n.IsRead = 1, n.ReadOn = NOW() WHERE n.NotificationId = NotificationId;
END //

DELIMITER ;
