CREATE TABLE IF NOT EXISTS MachineShopScrap (
    ScrapId BIGINT NOT NULL AUTO_INCREMENT,
    ScrapDate DATE,
    PurchaseItemId CHAR(36),
    CastingId CHAR(36),
    Qty DECIMAL(18,3) NOT NULL DEFAULT 0,
    Remarks VARCHAR(500),
    EntityId INT NOT NULL,
    PlantId INT,
    CreatedBy INT,
    PRIMARY KEY (ScrapId)
);
