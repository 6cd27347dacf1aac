CREATE TABLE IF NOT EXISTS CastingMetalMapping (
    CastingId CHAR(36) NOT NULL,
    MetalId INT NOT NULL,
    Yield DOUBLE NOT NULL DEFAULT 0,
    GrossWeight DECIMAL(18,3) NOT NULL DEFAULT 0,
    FettlingWeight DECIMAL(18,3) NOT NULL DEFAULT 0,
    InvoiceWeight DECIMAL(18,3) NOT NULL DEFAULT 0,
    RoughMachiningWeight DECIMAL(18,3) NOT NULL DEFAULT 0,
    AfterMachiningWeight DECIMAL(18,3) NOT NULL DEFAULT 0,
    DrawingNo VARCHAR(100),
    RoughMachineDrawing VARCHAR(200),
    FullMachineDrawing VARCHAR(200),
    SafetyStock BIGINT NOT NULL DEFAULT 0,
    PRIMARY KEY (CastingId, MetalId)
);
