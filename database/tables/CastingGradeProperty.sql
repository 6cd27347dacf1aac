CREATE TABLE IF NOT EXISTS CastingGradeProperty (
    CastingId CHAR(36) NOT NULL,
    ElementId BIGINT NOT NULL,
    `MinValue` DECIMAL(18,4),
    `MaxValue` DECIMAL(18,4),
    TCMin VARCHAR(20),
    TCMax VARCHAR(20),
    PRIMARY KEY (CastingId, ElementId)
);
