CREATE TABLE IF NOT EXISTS PouringDetail (
    PouringDetailId BIGINT NOT NULL AUTO_INCREMENT,
    BatchId BIGINT NOT NULL,
    DetailType VARCHAR(20) NOT NULL,
    CastingId CHAR(36),
    PatternId CHAR(36),
    MoldTypeId CHAR(36),
    ItemId CHAR(36),
    ItemName VARCHAR(200),
    HeatCode VARCHAR(100),
    PlanMasterId BIGINT NOT NULL DEFAULT 0,
    Reason VARCHAR(500),
    Qty DOUBLE NOT NULL DEFAULT 0,
    PRIMARY KEY (PouringDetailId)
);
