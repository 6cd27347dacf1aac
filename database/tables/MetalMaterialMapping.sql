CREATE TABLE IF NOT EXISTS MetalMaterialMapping (
    MetalId BIGINT NOT NULL,
    ItemId CHAR(36) NOT NULL,
    PRIMARY KEY (MetalId, ItemId)
);
