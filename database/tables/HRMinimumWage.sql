CREATE TABLE IF NOT EXISTS HRMinimumWage (
    MinimumWageId INT NOT NULL AUTO_INCREMENT,
    SkillCategory VARCHAR(100) NOT NULL,
    BasicWage DECIMAL(18,2) NOT NULL DEFAULT 0,
    DearnessAllowance DECIMAL(18,2) NOT NULL DEFAULT 0,
    EffectiveFrom DATE,
    EntityId INT NOT NULL DEFAULT 0,
    PRIMARY KEY (MinimumWageId)
);
