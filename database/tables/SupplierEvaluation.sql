CREATE TABLE IF NOT EXISTS SupplierEvaluation (
    EvaluationId CHAR(36) NOT NULL,
    EntityId INT NOT NULL,
    GRNId BIGINT,
    SupplierId CHAR(36) NOT NULL,
    PurchaseItemId CHAR(36),
    EvaluationDate DATE NOT NULL,
    IsSample TINYINT(1) NOT NULL DEFAULT 0,
    Result VARCHAR(50),
    Remarks VARCHAR(500),
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    PRIMARY KEY (EvaluationId)
);
