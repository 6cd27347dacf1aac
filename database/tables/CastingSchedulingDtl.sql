CREATE TABLE IF NOT EXISTS CastingSchedulingDtl (
    CastingSchedulingDtlId BIGINT NOT NULL AUTO_INCREMENT,
    CastingSchedulingMstId BIGINT NOT NULL,
    RProcessId CHAR(36) NOT NULL,
    BatchQty BIGINT NOT NULL DEFAULT 0,
    SrNo BIGINT NOT NULL DEFAULT 0,
    ProcessTimeDays BIGINT NOT NULL DEFAULT 0,
    ProcessTimeHours BIGINT NOT NULL DEFAULT 0,
    PRIMARY KEY (CastingSchedulingDtlId)
);
