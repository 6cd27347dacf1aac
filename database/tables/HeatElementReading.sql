CREATE TABLE IF NOT EXISTS HeatElementReading (
    BatchId BIGINT NOT NULL,
    TabName INT NOT NULL,
    GradePrimeId INT NOT NULL,
    GradeSubId INT NOT NULL DEFAULT 0,
    ElementsAchieved1 VARCHAR(50),
    ElementsAchieved2 VARCHAR(50),
    HeatId1 VARCHAR(50),
    HeatId2 VARCHAR(50),
    PRIMARY KEY (BatchId, TabName, GradePrimeId, GradeSubId)
);
