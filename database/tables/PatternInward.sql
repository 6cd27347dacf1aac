CREATE TABLE IF NOT EXISTS PatternInward (
    InwardId CHAR(36) NOT NULL,
    InwardNo VARCHAR(100) NOT NULL,
    InwardDate DATETIME NOT NULL,
    SupplierId CHAR(36),
    PurchaseOrderId CHAR(36),
    PatternId CHAR(36),
    Quantity DECIMAL(18,3) NOT NULL DEFAULT 0,
    Rate DECIMAL(18,2) NOT NULL DEFAULT 0,
    AgainstRefNo VARCHAR(100),
    IsPurchaseReturn TINYINT(1) NOT NULL DEFAULT 0,
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (InwardId)
);
