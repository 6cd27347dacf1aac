CREATE TABLE IF NOT EXISTS ReminderMaster (
    ReminderId CHAR(36) NOT NULL,
    ReminderDate DATETIME NOT NULL,
    ReminderTime VARCHAR(20),
    Note TEXT,
    ReminderCreateForUser BIGINT NOT NULL,
    CreatedBy BIGINT NOT NULL,
    CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifiedBy BIGINT,
    SenderConfirmReq TINYINT(1) NOT NULL DEFAULT 0,
    IsSenderApproved TINYINT(1) NOT NULL DEFAULT 0,
    IsRead TINYINT(1) NOT NULL DEFAULT 0,
    ReadOn DATETIME,
    IsSenderNotificationRead TINYINT(1) NOT NULL DEFAULT 0,
    PRIMARY KEY (ReminderId)
);
