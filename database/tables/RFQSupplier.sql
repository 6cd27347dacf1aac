CREATE TABLE IF NOT EXISTS RFQSupplier (
    MasterId BIGINT NOT NULL,
    SupplierId CHAR(36) NOT NULL,
    PRIMARY KEY (MasterId, SupplierId)
);
