CREATE TABLE IF NOT EXISTS Reclaim (
    ReclaimId BIGINT NOT NULL AUTO_INCREMENT,
    ReclaimDate DATE,
    PurchaseItemId CHAR(36),
    BatchNo VARCHAR(50),
    Qty DECIMAL(18,3) NOT NULL DEFAULT 0,
    Remarks VARCHAR(500),
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (ReclaimId)
);
