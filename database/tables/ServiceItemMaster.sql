CREATE TABLE IF NOT EXISTS ServiceItemMaster (
    ServiceItemId CHAR(36) NOT NULL,
    EntityId INT NOT NULL,
    ServiceCode VARCHAR(50) NOT NULL,
    ServiceItemName VARCHAR(200) NOT NULL,
    PurchaseItemTypeId CHAR(36),
    UOMId CHAR(36),
    Rate DECIMAL(18,2) NOT NULL DEFAULT 0,
    HSNCode VARCHAR(50),
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    IsDeleted TINYINT(1) NOT NULL DEFAULT 0,
    PRIMARY KEY (ServiceItemId)
);
