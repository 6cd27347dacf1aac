CREATE TABLE IF NOT EXISTS SandTypeMaster (
    SandTypeId INT NOT NULL AUTO_INCREMENT,
    SandTypeName VARCHAR(100) NOT NULL,
    EntityId INT NOT NULL,
    CreatedBy INT,
    PRIMARY KEY (SandTypeId)
);
