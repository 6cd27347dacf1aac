CREATE TABLE IF NOT EXISTS BreakReason (
    BreakReasonId INT NOT NULL AUTO_INCREMENT,
    BreakReason VARCHAR(200),
    PRIMARY KEY (BreakReasonId)
);
