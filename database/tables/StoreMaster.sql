CREATE TABLE IF NOT EXISTS StoreMaster (
    StoreId CHAR(36) NOT NULL,
    EntityId INT NOT NULL,
    StoreCode VARCHAR(50),
    StoreName VARCHAR(200) NOT NULL,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    PRIMARY KEY (StoreId)
);
