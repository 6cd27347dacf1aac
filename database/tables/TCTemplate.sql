CREATE TABLE IF NOT EXISTS TCTemplate (
    TemplateId INT NOT NULL AUTO_INCREMENT,
    TemplateName VARCHAR(200),
    MetalId INT,
    EntityId INT NOT NULL,
    TemplateText VARCHAR(4000),
    PRIMARY KEY (TemplateId)
);
