CREATE TABLE IF NOT EXISTS RefreshTokenMaster (
    RefreshToken CHAR(36) NOT NULL,
    Token TEXT,
    UserId INT NOT NULL,
    CreatedDate DATETIME NOT NULL,
    ExpirationDate DATETIME NOT NULL,
    IpAddress VARCHAR(100),
    IsFromWeb INT NOT NULL DEFAULT 0,
    IsLogout TINYINT(1) NOT NULL DEFAULT 0,
    PRIMARY KEY (RefreshToken)
);
