-- Tappings of a melting heat: when, how much and at what temperature metal was tapped.
CREATE TABLE IF NOT EXISTS MeltingTapping (
    MeltingTappingId BIGINT NOT NULL AUTO_INCREMENT,
    BatchId BIGINT NOT NULL,
    SrNo INT NOT NULL DEFAULT 0,
    TappingTime VARCHAR(50),
    TappingQty DOUBLE NOT NULL DEFAULT 0,
    TappingTemp VARCHAR(50),
    PRIMARY KEY (MeltingTappingId)
);
