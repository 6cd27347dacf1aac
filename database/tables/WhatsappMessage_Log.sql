CREATE TABLE IF NOT EXISTS WhatsappMessage_Log (
    LogId BIGINT NOT NULL AUTO_INCREMENT,
    TemplateName VARCHAR(200),
    MobileNo VARCHAR(50),
    UserName VARCHAR(200),
    ReasonPhrase VARCHAR(500),
    StatusCode INT,
    EntityId INT NOT NULL,
    TemplateId VARCHAR(200),
    CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (LogId)
);
