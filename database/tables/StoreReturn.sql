CREATE TABLE IF NOT EXISTS StoreReturn (
    ReturnId BIGINT NOT NULL AUTO_INCREMENT,
    ReturnNo VARCHAR(50),
    ReturnDate DATE,
    IssueId BIGINT,
    Remarks VARCHAR(500),
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (ReturnId)
);
