CREATE TABLE IF NOT EXISTS JobOutChallan (
    JobOutChallanId BIGINT NOT NULL AUTO_INCREMENT,
    ChallanNo VARCHAR(50),
    ChallanDate DATE,
    CastingId CHAR(36),
    SupplierId CHAR(36),
    Qty DECIMAL(18,3) NOT NULL DEFAULT 0,
    ReturnedQty DECIMAL(18,3) NOT NULL DEFAULT 0,
    EntityId INT NOT NULL,
    PlantId INT,
    PRIMARY KEY (JobOutChallanId)
);
