CREATE TABLE IF NOT EXISTS WebUserMaster (
    WebUserId INT NOT NULL AUTO_INCREMENT,
    CustomerId CHAR(36) NOT NULL,
    WebUserName VARCHAR(200) NOT NULL,
    WebPassword VARCHAR(200) NOT NULL,
    IsBlocked TINYINT(1) NOT NULL DEFAULT 0,
    UpdatedBy BIGINT,
    PRIMARY KEY (WebUserId),
    UNIQUE KEY (CustomerId)
);
