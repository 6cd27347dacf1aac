CREATE TABLE IF NOT EXISTS DashboardMaster (
    DashboardId INT NOT NULL AUTO_INCREMENT,
    DashboardName VARCHAR(200) NOT NULL,
    PRIMARY KEY (DashboardId)
);
