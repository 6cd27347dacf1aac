CREATE TABLE IF NOT EXISTS Notification (
    NotificationId INT NOT NULL AUTO_INCREMENT,
    Type VARCHAR(100) NOT NULL,
    Title VARCHAR(300),
    Note TEXT,
    CreatedOn DATETIME NOT NULL,
    PRIMARY KEY (NotificationId)
);
