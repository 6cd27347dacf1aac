CREATE TABLE IF NOT EXISTS ClientMaster (
    ClientCode VARCHAR(100) NOT NULL,
    ServerName VARCHAR(200) NOT NULL,
    DatabaseName VARCHAR(200) NOT NULL,
    Username VARCHAR(200) NOT NULL,
    Password VARCHAR(200) NOT NULL,
    PRIMARY KEY (ClientCode)
);
