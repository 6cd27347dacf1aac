CREATE TABLE IF NOT EXISTS Supplier (
    SupplierId CHAR(36) NOT NULL,
    SupplierName VARCHAR(200),
    EntityId INT NOT NULL,
    PRIMARY KEY (SupplierId)
);
