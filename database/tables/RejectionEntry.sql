CREATE TABLE IF NOT EXISTS RejectionEntry (
    RejectionId BIGINT NOT NULL AUTO_INCREMENT,
    BatchId BIGINT,
    CastingId CHAR(36),
    ReasonId BIGINT NOT NULL,
    Quantity DECIMAL(18,3) NOT NULL DEFAULT 0,
    RejectionDate DATETIME,
    EntityId INT NOT NULL,
    PRIMARY KEY (RejectionId)
);
