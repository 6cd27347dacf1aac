CREATE TABLE IF NOT EXISTS PatternInspectionDetail (
    DetailId BIGINT NOT NULL AUTO_INCREMENT,
    InspectionId CHAR(36) NOT NULL,
    Parameter VARCHAR(200) NOT NULL,
    Specified VARCHAR(100),
    Observed VARCHAR(100),
    Result VARCHAR(50),
    PRIMARY KEY (DetailId)
);
