CREATE TABLE IF NOT EXISTS EvaluationSheet (
    EvaluationSheetId BIGINT NOT NULL AUTO_INCREMENT,
    EvaluationNo VARCHAR(50),
    EvaluationDate DATETIME,
    InquiryId BIGINT,
    CustomerName VARCHAR(200),
    ItemName VARCHAR(200),
    EstimatedCost DECIMAL(18,2) NOT NULL DEFAULT 0,
    PRIMARY KEY (EvaluationSheetId)
);
