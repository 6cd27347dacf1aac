CREATE TABLE IF NOT EXISTS PatternDimInspectionDetail (
    DetailId BIGINT NOT NULL AUTO_INCREMENT,
    DimInspId CHAR(36) NOT NULL,
    Dimension VARCHAR(200) NOT NULL,
    Specified DECIMAL(18,3),
    Observed DECIMAL(18,3),
    PRIMARY KEY (DetailId)
);
