CREATE TABLE IF NOT EXISTS FurnaceLining (
    FurnaceLiningId BIGINT NOT NULL AUTO_INCREMENT,
    FurnaceId BIGINT NOT NULL,
    LiningNo INT NOT NULL,
    PRIMARY KEY (FurnaceLiningId)
);
