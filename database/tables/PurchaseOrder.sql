CREATE TABLE IF NOT EXISTS PurchaseOrder (
    PurchaseOrderId CHAR(36) NOT NULL,
    PONo VARCHAR(100) NOT NULL,
    OrderDate DATETIME NOT NULL,
    SupplierId CHAR(36),
    CustomerOrderNo VARCHAR(100),
    SeriesId INT,
    Status CHAR(1) NOT NULL DEFAULT 'P',
    CancelReason VARCHAR(500),
    AmendNo INT NOT NULL DEFAULT 0,
    AmendDate DATETIME,
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (PurchaseOrderId)
);
