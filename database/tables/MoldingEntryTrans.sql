CREATE TABLE IF NOT EXISTS MoldingEntryTrans (
    MoldingEntryTransId CHAR(36) NOT NULL,
    MoldingEntryId CHAR(36) NOT NULL,
    PatternId CHAR(36) NOT NULL,
    CastingId CHAR(36),
    MatchPlateId CHAR(36),
    Qty INT NOT NULL DEFAULT 0,
    HeatCode VARCHAR(100),
    SrNo INT NOT NULL DEFAULT 0,
    PRIMARY KEY (MoldingEntryTransId)
);
