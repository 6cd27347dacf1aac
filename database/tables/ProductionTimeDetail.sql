-- Delays booked against a batch's die production: the reason and the time lost.
CREATE TABLE IF NOT EXISTS ProductionTimeDetail (
    TimeDetailId BIGINT NOT NULL AUTO_INCREMENT,
    BatchId BIGINT NOT NULL,
    ReasonId BIGINT,
    Reason VARCHAR(200),
    StartTime DATETIME,
    EndTime DATETIME,
    Remark VARCHAR(500),
    PRIMARY KEY (TimeDetailId)
);
