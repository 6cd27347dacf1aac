CREATE TABLE IF NOT EXISTS PlanningTrans (
    PlanTransId BIGINT NOT NULL AUTO_INCREMENT,
    PlanMasterId BIGINT NOT NULL,
    PlanDate DATE NOT NULL,
    CastingId CHAR(36),
    PatternId CHAR(36),
    CoreId CHAR(36),
    MoldBoxId CHAR(36),
    PlanQty INT NOT NULL DEFAULT 0,
    ReqCore INT NOT NULL DEFAULT 0,
    SleeveQty INT NOT NULL DEFAULT 0,
    RiserQty INT NOT NULL DEFAULT 0,
    OrderNo VARCHAR(100),
    PlanningReasonId BIGINT,
    PRIMARY KEY (PlanTransId)
);
