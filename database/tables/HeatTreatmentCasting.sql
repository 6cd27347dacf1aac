CREATE TABLE IF NOT EXISTS HeatTreatmentCasting (
    HeatTreatmentCastingId BIGINT NOT NULL AUTO_INCREMENT,
    HeatTreatmentId BIGINT NOT NULL,
    BatchId BIGINT NOT NULL,
    CastingId CHAR(36) NOT NULL,
    Qty INT NOT NULL DEFAULT 0,
    PRIMARY KEY (HeatTreatmentCastingId)
);
