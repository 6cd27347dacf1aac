CREATE TABLE IF NOT EXISTS AccountPayable (
    AccountPaybleId CHAR(36) NOT NULL,
    EntityId INT NOT NULL,
    SupplierId CHAR(36) NOT NULL,
    PaymentDate DATE NOT NULL,
    PaymentMode VARCHAR(50),
    ReferenceNo VARCHAR(100),
    Remarks VARCHAR(500),
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    CreatedBy BIGINT,
    PRIMARY KEY (AccountPaybleId)
);
