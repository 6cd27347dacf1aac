CREATE TABLE IF NOT EXISTS LedgerGroup (
    LedgerGroupId INT NOT NULL AUTO_INCREMENT,
    LedgerGroupName VARCHAR(200) NOT NULL,
    EntityId INT,
    PRIMARY KEY (LedgerGroupId)
);
