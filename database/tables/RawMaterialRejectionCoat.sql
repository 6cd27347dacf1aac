CREATE TABLE IF NOT EXISTS RawMaterialRejectionCoat (
    CoatId BIGINT NOT NULL AUTO_INCREMENT,
    RejectionId BIGINT NOT NULL,
    CoatName VARCHAR(100),
    Observation VARCHAR(500),
    PRIMARY KEY (CoatId)
);
