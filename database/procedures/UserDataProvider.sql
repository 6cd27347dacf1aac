DELIMITER //

DROP PROCEDURE IF EXISTS AuthenticateUser //
CREATE PROCEDURE AuthenticateUser(IN EntityId INT, IN UserName VARCHAR(100), IN Password VARCHAR(100), IN UserType VARCHAR(50))
BEGIN
    SELECT u.UserId, u.UserName AS Username, u.EntityId, IFNULL(t.UserType, '') AS UserType, 0 AS MenuId,
           c.NameOfOrganization AS CustomerName, c.CompanyCode
    FROM UserMaster u
    JOIN CompanyMaster c ON c.EntityId = u.EntityId AND c.IsDeleted = 0
    LEFT JOIN UserTypeMaster t ON t.UserTypeId = u.UserType
    WHERE u.EntityId = EntityId AND u.UserName = UserName AND u.Password = Password AND u.IsDeleted = 0
      AND UserType = 'Company';
END //

DROP PROCEDURE IF EXISTS FetchCompany //
CREATE PROCEDURE FetchCompany()
BEGIN
    SELECT c.EntityId, c.NameOfOrganization FROM CompanyMaster c WHERE c.IsDeleted = 0 ORDER BY c.NameOfOrganization;
END //

DROP PROCEDURE IF EXISTS VerifyPassword //
CREATE PROCEDURE VerifyPassword(IN UserId INT, IN Password VARCHAR(100))
BEGIN
    SELECT u.UserId, u.UserName AS Username, u.Password, u.EntityId
    FROM UserMaster u WHERE u.UserId = UserId AND u.Password = Password AND u.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS ChangePassword //
CREATE PROCEDURE ChangePassword(IN UserId INT, IN Password VARCHAR(100))
BEGIN
    UPDATE UserMaster u SET u.Password = Password, u.ModifiedOn = NOW() WHERE u.UserId = UserId AND u.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS GetUsers //
CREATE PROCEDURE GetUsers(IN EntityId BIGINT)
BEGIN
    SELECT u.UserId, u.UserName, u.UserType AS UserTypeId, t.UserType, u.EmployeeId, e.EmployeeName
    FROM UserMaster u
    LEFT JOIN UserTypeMaster t ON t.UserTypeId = u.UserType
    LEFT JOIN EmployeeMaster e ON e.EmployeeId = u.EmployeeId
    WHERE u.EntityId = EntityId AND u.IsDeleted = 0 ORDER BY u.UserName;
END //

DROP PROCEDURE IF EXISTS GetUserProfileDetail //
CREATE PROCEDURE GetUserProfileDetail(IN UserId INT)
BEGIN
    SELECT u.UserId, u.UserName AS Username, u.EntityId, IFNULL(t.UserType, '') AS UserType, c.NameOfOrganization AS CustomerName, c.CompanyCode
    FROM UserMaster u
    LEFT JOIN UserTypeMaster t ON t.UserTypeId = u.UserType
    LEFT JOIN CompanyMaster c ON c.EntityId = u.EntityId
    WHERE u.UserId = UserId AND u.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS UpdateUserProfileDetail //
CREATE PROCEDURE UpdateUserProfileDetail(IN EmployeeId BIGINT, IN FName VARCHAR(100), IN MName VARCHAR(100), IN LName VARCHAR(100),
    IN EmailId VARCHAR(200), IN MobileNo VARCHAR(50), IN ProfilePic LONGBLOB)
BEGIN
    UPDATE EmployeeMaster e
    SET e.FName = FName, e.MName = MName, e.LName = LName, e.EmailId = EmailId, e.MobileNo = MobileNo, e.ProfilePic = ProfilePic,
        e.EmployeeName = TRIM(CONCAT_WS(' ', NULLIF(FName, ''), NULLIF(MName, ''), NULLIF(LName, '')))
    WHERE e.EmployeeId = EmployeeId;
END //

DROP PROCEDURE IF EXISTS GetMaxLoginFromVerSionDetail //
CREATE PROCEDURE GetMaxLoginFromVerSionDetail()
BEGIN
    SELECT IFNULL((SELECT v.MaxLogin FROM VersionDetail v ORDER BY v.VersionId DESC LIMIT 1), 0) AS MaxLogin;
END //

DROP PROCEDURE IF EXISTS GetLastIdFromLoginHistory //
CREATE PROCEDURE GetLastIdFromLoginHistory()
BEGIN
    SELECT IFNULL(MAX(h.UserLoginHistoryId), 0) AS UserLoginHistoryId FROM UserLoginHistory h;
END //

DROP PROCEDURE IF EXISTS InsertUserLoginHistory //
CREATE PROCEDURE InsertUserLoginHistory(IN UserId BIGINT, IN EntityId BIGINT, IN MACAddress VARCHAR(100), IN MachineName VARCHAR(200))
BEGIN
    INSERT INTO UserLoginHistory (UserId, EntityId, MACAddress, MachineName) VALUES (UserId, EntityId, MACAddress, MachineName);
    SELECT LAST_INSERT_ID() AS UserLoginHistoryId;
END //

DROP PROCEDURE IF EXISTS UserExistOrNot //
CREATE PROCEDURE UserExistOrNot(IN UserLoginHistoryId BIGINT)
BEGIN
    SELECT COUNT(*) FROM UserLoginHistory h WHERE h.UserLoginHistoryId = UserLoginHistoryId AND h.LogoutOn IS NULL;
END //

DROP PROCEDURE IF EXISTS UpdateUserLoginHistory //
CREATE PROCEDURE UpdateUserLoginHistory(IN UserLoginHistoryId BIGINT)
BEGIN
    UPDATE UserLoginHistory h SET h.LogoutOn = NOW() WHERE h.UserLoginHistoryId = UserLoginHistoryId;
END //

DROP PROCEDURE IF EXISTS GetIsUserAutoLogout //
CREATE PROCEDURE GetIsUserAutoLogout(IN UserLoginHistoryId BIGINT)
BEGIN
    SELECT IFNULL((SELECT h.IsAutoLogout FROM UserLoginHistory h WHERE h.UserLoginHistoryId = UserLoginHistoryId), 0) AS IsAutoLogout;
END //

DROP PROCEDURE IF EXISTS InsertRefreshToken //
CREATE PROCEDURE InsertRefreshToken(IN RefreshToken CHAR(36), IN Token TEXT, IN UserId INT, IN CreatedDate DATETIME,
    IN ExpirationDate DATETIME, IN IpAddress VARCHAR(100), IN IsFromWeb INT)
BEGIN
    INSERT INTO RefreshTokenMaster (RefreshToken, Token, UserId, CreatedDate, ExpirationDate, IpAddress, IsFromWeb)
    VALUES (RefreshToken, Token, UserId, CreatedDate, ExpirationDate, IpAddress, IsFromWeb)
    ON DUPLICATE KEY UPDATE Token = VALUES(Token), ExpirationDate = VALUES(ExpirationDate);
END //

DROP PROCEDURE IF EXISTS VerifyRefreshToken //
CREATE PROCEDURE VerifyRefreshToken(IN RefreshToken CHAR(36), IN Token TEXT)
BEGIN
    SELECT r.RefreshToken, r.Token, r.UserId, r.CreatedDate, r.ExpirationDate, r.IpAddress, u.UserName, u.EntityId, r.IsFromWeb AS isFromWeb
    FROM RefreshTokenMaster r JOIN UserMaster u ON u.UserId = r.UserId
    WHERE r.RefreshToken = RefreshToken AND r.Token = Token AND r.ExpirationDate > NOW() AND r.IsLogout = 0;
END //

DROP PROCEDURE IF EXISTS GetWebAppChildMenu //
CREATE PROCEDURE GetWebAppChildMenu(IN ReportID INT, IN UserID INT, IN MenuName VARCHAR(200))
BEGIN
    SELECT m.MenuId AS ReportID, m.Text AS DispalyName, UserID AS UserID, IFNULL(a.CanView, 0) AS CanView,
           p.MenuId AS ParentId, p.Text AS ParentMenu, m.ID
    FROM MenuMaster m
    JOIN MenuMaster p ON p.MenuId = m.ParentId
    LEFT JOIN UserMenuAccess a ON a.MenuId = m.MenuId AND a.UserId = UserID
    WHERE m.IsWeb = 1 AND (p.MenuId = ReportID OR p.Name = MenuName OR p.Text = MenuName)
    ORDER BY m.SrNo;
END //

DROP PROCEDURE IF EXISTS FetchUserName //
CREATE PROCEDURE FetchUserName(IN UserId INT)
BEGIN
    SELECT u.UserId, u.UserName FROM UserMaster u WHERE u.UserId = UserId;
END //

DROP PROCEDURE IF EXISTS LogOutRefreshToken //
CREATE PROCEDURE LogOutRefreshToken(IN RefreshToken CHAR(36))
BEGIN
    UPDATE RefreshTokenMaster r SET r.IsLogout = 1 WHERE r.RefreshToken = RefreshToken;
END //

DROP PROCEDURE IF EXISTS ForceLogoutList //
CREATE PROCEDURE ForceLogoutList(IN RefreshToken CHAR(36))
BEGIN
    SELECT r.RefreshToken, r.UserId, r.IsLogout FROM RefreshTokenMaster r WHERE r.RefreshToken = RefreshToken AND r.IsLogout = 1;
END //

DROP PROCEDURE IF EXISTS GetCurrentVersion //
CREATE PROCEDURE GetCurrentVersion()
BEGIN
    SELECT v.VersionId, v.VersionNo, v.ReleasedOn FROM VersionDetail v ORDER BY v.VersionId DESC LIMIT 1;
END //

DROP PROCEDURE IF EXISTS AdminPasswordCheck //
CREATE PROCEDURE AdminPasswordCheck(IN EntityId INT, IN Password VARCHAR(100))
BEGIN
    SELECT COUNT(*) FROM UserMaster u JOIN UserTypeMaster t ON t.UserTypeId = u.UserType
    WHERE t.UserType = 'Admin' AND u.EntityId = EntityId AND u.Password = MD5(Password) AND u.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS Fetch_UserType //
CREATE PROCEDURE Fetch_UserType(IN UserTypeId INT)
BEGIN
    SELECT t.UserTypeId, t.UserType, t.DashboardId, t.MenuXml FROM UserTypeMaster t
    WHERE UserTypeId = 0 OR t.UserTypeId = UserTypeId ORDER BY t.UserType;
END //

DROP PROCEDURE IF EXISTS FetchOnlyActiveEmployeeName //
CREATE PROCEDURE FetchOnlyActiveEmployeeName(IN EntityId INT)
BEGIN
    SELECT e.EmployeeId, e.EmployeeName FROM EmployeeMaster e
    WHERE e.EntityId = EntityId AND e.IsActive = 1 AND e.IsDeleted = 0 ORDER BY e.EmployeeName;
END //

DROP PROCEDURE IF EXISTS FetchDashboard //
CREATE PROCEDURE FetchDashboard()
BEGIN
    SELECT d.DashboardId, d.DashboardName FROM DashboardMaster d ORDER BY d.DashboardName;
END //

DROP PROCEDURE IF EXISTS Update_UserType_Master //
CREATE PROCEDURE Update_UserType_Master(IN UserTypeId INT, IN UserType VARCHAR(100), IN DashboardId INT, IN MenuXml TEXT)
BEGIN
    UPDATE UserTypeMaster t SET t.UserType = UserType, t.DashboardId = DashboardId, t.MenuXml = MenuXml WHERE t.UserTypeId = UserTypeId;
END //

DROP PROCEDURE IF EXISTS StateCheckDuplication //
CREATE PROCEDURE StateCheckDuplication(IN StateId INT, IN StateName VARCHAR(100))
BEGIN
    SELECT COUNT(*) FROM StateMaster s WHERE s.StateName = StateName AND s.StateId <> StateId AND s.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS CheckDuplication //
CREATE PROCEDURE CheckDuplication(IN UserId INT, IN UserName VARCHAR(100))
BEGIN
    SELECT COUNT(*) FROM UserMaster u WHERE u.UserName = UserName AND u.UserId <> UserId AND u.IsDeleted = 0;
END //

DROP PROCEDURE IF EXISTS Insert_UserType_Master //
CREATE PROCEDURE Insert_UserType_Master(IN UserType VARCHAR(100), IN DashboardId INT, IN MenuXml TEXT)
BEGIN
    INSERT INTO UserTypeMaster (UserType, DashboardId, MenuXml) VALUES (UserType, DashboardId, MenuXml);
    SELECT LAST_INSERT_ID() AS UserTypeId;
END //

DROP PROCEDURE IF EXISTS Insert_User_Master //
CREATE PROCEDURE Insert_User_Master(IN UserId INT, IN UserName VARCHAR(100), IN Password VARCHAR(100), IN UserTypeId INT,
    IN EmployeeId BIGINT, IN EntityId INT, IN PlantId VARCHAR(500), IN CreatedBy INT)
BEGIN
    DECLARE vUserId INT DEFAULT UserId;
    IF vUserId = 0 THEN
        INSERT INTO UserMaster (UserName, Password, UserType, EmployeeId, EntityId, CreatedBy, CreatedOn)
        VALUES (UserName, MD5(Password), UserTypeId, EmployeeId, EntityId, CreatedBy, NOW());
        SET vUserId = LAST_INSERT_ID();
    ELSE
        UPDATE UserMaster u
        SET u.UserName = UserName, u.Password = IF(IFNULL(Password, '') = '', u.Password, MD5(Password)), u.UserType = UserTypeId,
            u.EmployeeId = EmployeeId, u.ModifiedBy = CreatedBy, u.ModifiedOn = NOW()
        WHERE u.UserId = vUserId;
    END IF;
    DELETE FROM UserPlantMapping WHERE UserPlantMapping.UserId = vUserId;
    INSERT INTO UserPlantMapping (UserId, PlantId)
    SELECT vUserId, p.PlantId FROM PlantMaster p WHERE FIND_IN_SET(p.PlantId, IFNULL(PlantId, '')) > 0;
    SELECT vUserId AS UserId;
END //

DROP PROCEDURE IF EXISTS DeleteUser //
CREATE PROCEDURE DeleteUser(IN UserId INT, IN ModifiedBy INT)
BEGIN
    UPDATE UserMaster u SET u.IsDeleted = 1, u.ModifiedBy = ModifiedBy, u.ModifiedOn = NOW() WHERE u.UserId = UserId;
END //

DROP PROCEDURE IF EXISTS GetCompanyDetailByCompanyCode //
CREATE PROCEDURE GetCompanyDetailByCompanyCode(IN CompanyCode VARCHAR(50))
BEGIN
    SELECT c.EntityId, c.NameOfOrganization, c.CompanyCode FROM CompanyMaster c WHERE c.CompanyCode = CompanyCode AND c.IsDeleted = 0;
END //

-- Reports, charts and dashboards

DROP PROCEDURE IF EXISTS GetUserName //
CREATE PROCEDURE GetUserName(IN `UserId` INT)
BEGIN
    SELECT u.UserName FROM UserMaster u WHERE u.UserId = UserId;
END //

DELIMITER ;
