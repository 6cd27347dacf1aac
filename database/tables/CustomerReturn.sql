CREATE TABLE IF NOT EXISTS CustomerReturn (
    CustomerReturnId BIGINT NOT NULL AUTO_INCREMENT,
    CustomerReturnNo VARCHAR(50),
    ReturnDate DATETIME,
    CustomerId CHAR(36),
    DispatchID INT,
    EntityId INT NOT NULL,
    PlantId INT,
    IsInwardTaken TINYINT(1) NOT NULL DEFAULT 0,
    IsInvoiced TINYINT(1) NOT NULL DEFAULT 0,
    Remarks VARCHAR(1000),
    PRIMARY KEY (CustomerReturnId)
);
