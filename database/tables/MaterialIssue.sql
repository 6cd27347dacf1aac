CREATE TABLE IF NOT EXISTS MaterialIssue (
    IssueId BIGINT NOT NULL AUTO_INCREMENT,
    IssueNo VARCHAR(50),
    IssueDate DATE,
    SeriesId BIGINT,
    DepartmentId BIGINT,
    EmployeeId BIGINT,
    MRID BIGINT,
    Remarks VARCHAR(500),
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (IssueId)
);
