-- Standard times of a casting's process on a machine: setup, processing and loading times (minutes and seconds) and the parts made per cycle.
CREATE TABLE IF NOT EXISTS CastingProcessTime (
    CastingId CHAR(36) NOT NULL,
    MetalId INT NOT NULL DEFAULT 0,
    ProcessId CHAR(36) NOT NULL,
    MachineId CHAR(36) NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000',
    SetupTime INT NOT NULL DEFAULT 0,
    SetupTimeSec INT NOT NULL DEFAULT 0,
    Duration INT NOT NULL DEFAULT 0,
    DurationSec INT NOT NULL DEFAULT 0,
    LoadingUnloadingTime INT NOT NULL DEFAULT 0,
    LoadingUnloadingTimeSec INT NOT NULL DEFAULT 0,
    NoofPartProduce INT NOT NULL DEFAULT 1,
    NoOfUnloadingProduce INT NOT NULL DEFAULT 1,
    PRIMARY KEY (CastingId, MetalId, ProcessId, MachineId)
);
