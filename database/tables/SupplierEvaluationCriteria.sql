CREATE TABLE IF NOT EXISTS SupplierEvaluationCriteria (
    EvaluationId CHAR(36) NOT NULL,
    CriteriaId INT NOT NULL,
    Score DECIMAL(6,2) NOT NULL DEFAULT 0,
    PRIMARY KEY (EvaluationId, CriteriaId)
);
