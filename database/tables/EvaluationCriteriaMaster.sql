CREATE TABLE IF NOT EXISTS EvaluationCriteriaMaster (
    CriteriaId INT NOT NULL AUTO_INCREMENT,
    EntityId INT NOT NULL,
    CriteriaName VARCHAR(200) NOT NULL,
    Percentage DECIMAL(6,2) NOT NULL DEFAULT 0,
    PRIMARY KEY (CriteriaId)
);
