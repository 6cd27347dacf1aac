CREATE TABLE IF NOT EXISTS PatternRework (
    PatternReworkId CHAR(36) NOT NULL,
    ReworkNo VARCHAR(100) NOT NULL,
    ReworkDate DATETIME NOT NULL,
    PatternId CHAR(36),
    EmployeeId BIGINT,
    Remarks VARCHAR(500),
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (PatternReworkId)
);
