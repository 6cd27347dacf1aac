CREATE TABLE IF NOT EXISTS PurchaseItemGroupMaster (
    PurchaseItemGroupId CHAR(36) NOT NULL,
    EntityId INT NOT NULL,
    GroupCode VARCHAR(50),
    GroupName VARCHAR(200) NOT NULL,
    GroupShortCode VARCHAR(50),
    IsPurchaseItem TINYINT(1) NOT NULL DEFAULT 1,
    IsActive TINYINT(1) NOT NULL DEFAULT 1,
    CreatedBy BIGINT,
    PRIMARY KEY (PurchaseItemGroupId)
);
