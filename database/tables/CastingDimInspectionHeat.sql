CREATE TABLE IF NOT EXISTS CastingDimInspectionHeat (
    HeatEntryId BIGINT NOT NULL AUTO_INCREMENT,
    InspectionId BIGINT NOT NULL,
    StockBatchId BIGINT,
    BatchId BIGINT,
    HeatCodeId BIGINT,
    TransferQty INT NOT NULL DEFAULT 0,
    BatchWeight DOUBLE NOT NULL DEFAULT 0,
    ProcessId CHAR(36),
    PRIMARY KEY (HeatEntryId)
);
