CREATE TABLE IF NOT EXISTS PurchaseItemSupplier (
    PurchaseItemID CHAR(36) NOT NULL,
    CustomerId CHAR(36) NOT NULL,
    ProductName VARCHAR(300),
    PRIMARY KEY (PurchaseItemID, CustomerId)
);
