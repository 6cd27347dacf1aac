CREATE TABLE IF NOT EXISTS MetalGradeProperty (
    MetalId BIGINT NOT NULL,
    ElementId BIGINT NOT NULL,
    `MinValue` DECIMAL(18,4) NOT NULL DEFAULT 0,
    `MaxValue` DECIMAL(18,4) NOT NULL DEFAULT 0,
    PRIMARY KEY (MetalId, ElementId)
);
