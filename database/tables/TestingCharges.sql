CREATE TABLE IF NOT EXISTS TestingCharges (
    TestingChargeId CHAR(36) NOT NULL,
    CustomerId CHAR(36) NOT NULL,
    MetalId INT,
    TestName VARCHAR(200) NOT NULL,
    Charges DECIMAL(18,2),
    PRIMARY KEY (TestingChargeId)
);
