CREATE TABLE IF NOT EXISTS WhatsappContact (
    WhatsappContactId INT NOT NULL AUTO_INCREMENT,
    WhatsappConfigId INT NOT NULL,
    UserId INT NOT NULL DEFAULT 0,
    UserName VARCHAR(200),
    MobileNo VARCHAR(50),
    CCMobileNo VARCHAR(50),
    TemplateId VARCHAR(200),
    WhatsappHeader VARCHAR(500),
    CustomerId CHAR(36),
    PRIMARY KEY (WhatsappContactId)
);
