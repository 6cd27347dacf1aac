CREATE TABLE IF NOT EXISTS MeterReading (
    ReadingId BIGINT NOT NULL AUTO_INCREMENT,
    MeterId BIGINT NOT NULL,
    ReadingDate DATE,
    OpeningReading DECIMAL(18,2) NOT NULL DEFAULT 0,
    ClosingReading DECIMAL(18,2) NOT NULL DEFAULT 0,
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (ReadingId)
);
