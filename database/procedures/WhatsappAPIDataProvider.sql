DELIMITER //

DROP PROCEDURE IF EXISTS GetCountSendMessage //
CREATE PROCEDURE GetCountSendMessage(IN EntityId INT)
BEGIN
    SELECT COUNT(*) AS `Count` FROM WhatsappMessage_Log l WHERE l.EntityId = EntityId;
END //

DROP PROCEDURE IF EXISTS InsertWhatsappMessage_Log //
CREATE PROCEDURE InsertWhatsappMessage_Log(IN TemplateName VARCHAR(200), IN MobileNo VARCHAR(50), IN UserName VARCHAR(200),
    IN ReasonPhrase VARCHAR(500), IN StatusCode INT, IN EntityId INT, IN TemplateId VARCHAR(200))
BEGIN
    INSERT INTO WhatsappMessage_Log (TemplateName, MobileNo, UserName, ReasonPhrase, StatusCode, EntityId, TemplateId)
    VALUES (TemplateName, MobileNo, UserName, ReasonPhrase, StatusCode, EntityId, TemplateId);
END //

DROP PROCEDURE IF EXISTS GetServerPath //
CREATE PROCEDURE GetServerPath()
BEGIN
    SELECT sc.ServerPath FROM ServerConfiguration sc ORDER BY sc.ServerConfigurationId LIMIT 1;
END //

DELIMITER ;
