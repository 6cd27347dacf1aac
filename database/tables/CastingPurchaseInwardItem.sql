CREATE TABLE IF NOT EXISTS CastingPurchaseInwardItem (
    InwardItemId BIGINT NOT NULL AUTO_INCREMENT,
    InwardId BIGINT NOT NULL,
    CastingId CHAR(36),
    HeatNo VARCHAR(50),
    Qty DECIMAL(18,3) NOT NULL DEFAULT 0,
    PRIMARY KEY (InwardItemId)
);
