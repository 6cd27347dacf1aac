CREATE TABLE IF NOT EXISTS GRNTransaction (
    GRNTransactionId CHAR(36) NOT NULL,
    CustomerId CHAR(36) NOT NULL,
    MaterialTypeId CHAR(36) NOT NULL,
    ItemCode VARCHAR(100),
    TransactionDate DATETIME,
    TransactionQuantity DECIMAL(18,3),
    TransactionUnitOfMeasurementId CHAR(36),
    Rate DECIMAL(18,2),
    InvoiceNumber VARCHAR(100),
    EntityId INT,
    PlantId INT,
    UpdatedBy INT,
    CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    PRIMARY KEY (GRNTransactionId)
);
