CREATE TABLE IF NOT EXISTS SignatureDetail (
    SignatureId BIGINT NOT NULL AUTO_INCREMENT,
    PageId INT NOT NULL,
    EntityId INT NOT NULL,
    PreparedBy VARCHAR(200),
    CheckedBy VARCHAR(200),
    ApprovedBy VARCHAR(200),
    PRIMARY KEY (SignatureId)
);
