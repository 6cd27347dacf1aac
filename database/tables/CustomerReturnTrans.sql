CREATE TABLE IF NOT EXISTS CustomerReturnTrans (
    CustomerReturnTransId BIGINT NOT NULL AUTO_INCREMENT,
    CustomerReturnId BIGINT NOT NULL,
    CastingId CHAR(36),
    HeatNo VARCHAR(50),
    HeatCode VARCHAR(50),
    Qty DECIMAL(18,3) NOT NULL DEFAULT 0,
    Reason VARCHAR(500),
    PRIMARY KEY (CustomerReturnTransId)
);
