CREATE TABLE IF NOT EXISTS TallyConfiguration (
    EntityId INT NOT NULL,
    TallyCompanyName VARCHAR(200),
    TallyUrl VARCHAR(500),
    IsEnabled TINYINT(1) NOT NULL DEFAULT 0,
    PRIMARY KEY (EntityId)
);
