CREATE TABLE IF NOT EXISTS MachineShopEntry (
    MachineShopEntryId BIGINT NOT NULL AUTO_INCREMENT,
    EntryDate DATE,
    CastingId CHAR(36),
    ProcessId CHAR(36),
    MachineId CHAR(36),
    OperatorId BIGINT,
    ContractorId BIGINT,
    ProcessQty INT NOT NULL DEFAULT 0,
    StartTime TIME,
    EndTime TIME,
    Remarks VARCHAR(500),
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (MachineShopEntryId)
);
