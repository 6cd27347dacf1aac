CREATE TABLE IF NOT EXISTS PatternReworkDetail (
    DetailId BIGINT NOT NULL AUTO_INCREMENT,
    PatternReworkId CHAR(36) NOT NULL,
    Activity VARCHAR(200) NOT NULL,
    Remarks VARCHAR(500),
    PRIMARY KEY (DetailId)
);
