CREATE TABLE IF NOT EXISTS WareHouseEntry (
    WareHouseEntryId BIGINT NOT NULL AUTO_INCREMENT,
    EntryDate DATE,
    InvoiceNo VARCHAR(50),
    CastingId CHAR(36),
    LocationId BIGINT,
    Qty DECIMAL(18,3) NOT NULL DEFAULT 0,
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (WareHouseEntryId)
);
