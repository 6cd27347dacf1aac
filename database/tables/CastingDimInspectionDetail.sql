CREATE TABLE IF NOT EXISTS CastingDimInspectionDetail (
    DetailId BIGINT NOT NULL AUTO_INCREMENT,
    InspectionId BIGINT NOT NULL,
    SrNo INT NOT NULL DEFAULT 0,
    ParameterId INT NOT NULL DEFAULT 0,
    ColumnSrNo INT NOT NULL DEFAULT 0,
    ObserDim DOUBLE,
    Remarks VARCHAR(500),
    MeasuringTechId VARCHAR(50),
    PRIMARY KEY (DetailId)
);
