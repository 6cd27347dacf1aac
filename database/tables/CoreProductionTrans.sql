CREATE TABLE IF NOT EXISTS CoreProductionTrans (
    CoreProductionId CHAR(36) NOT NULL,
    CoreProductionMasterId CHAR(36) NOT NULL,
    CoreMasterId CHAR(36),
    CoreBoxId CHAR(36),
    Cavity INT NOT NULL DEFAULT 0,
    QtyCore INT NOT NULL DEFAULT 0,
    WeightOfCore DECIMAL(18,3) NOT NULL DEFAULT 0,
    QtyOk INT NOT NULL DEFAULT 0,
    WeightOk DECIMAL(18,3) NOT NULL DEFAULT 0,
    RejectedQuantity INT NOT NULL DEFAULT 0,
    RejectionWeight DECIMAL(18,3) NOT NULL DEFAULT 0,
    ReasonId BIGINT,
    PRIMARY KEY (CoreProductionId)
);
