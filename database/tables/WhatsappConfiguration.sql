CREATE TABLE IF NOT EXISTS WhatsappConfiguration (
    WhatsappConfigId INT NOT NULL AUTO_INCREMENT,
    EntityId INT NOT NULL,
    LicenceKey VARCHAR(500),
    API VARCHAR(500),
    Token VARCHAR(1000),
    KPISendwith0ValOn VARCHAR(1) NOT NULL DEFAULT '0',
    PRIMARY KEY (WhatsappConfigId)
);
