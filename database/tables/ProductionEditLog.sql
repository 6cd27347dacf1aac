-- Edit history of production entries: one row per casting line whose quantity an update changed.
CREATE TABLE IF NOT EXISTS ProductionEditLog (
    LogId BIGINT NOT NULL AUTO_INCREMENT,
    EntryId CHAR(36) NOT NULL,
    CastingId CHAR(36),
    OldQty DECIMAL(18,3) NOT NULL DEFAULT 0,
    NewQty DECIMAL(18,3) NOT NULL DEFAULT 0,
    EditedBy INT,
    EditedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (LogId)
);
