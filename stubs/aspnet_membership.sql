-- Stand-in for SQL Server's ASP.NET membership schema (aspnet_regsql) on the MariaDB stand-in: what Mono's
-- SqlMembershipProvider/SqlRoleProvider call to create, find and log in members and give them roles. Parameters
-- carry Mono's names, its ReturnValue arrives as OUT ReturnVal, result columns come in the order Mono reads them.
CREATE TABLE aspnet_Applications (
    ApplicationId CHAR(36) PRIMARY KEY,
    ApplicationName NVARCHAR(256) NOT NULL,
    LoweredApplicationName NVARCHAR(256) NOT NULL UNIQUE);

CREATE TABLE aspnet_Users (
    UserId CHAR(36) PRIMARY KEY,
    ApplicationId CHAR(36) NOT NULL,
    UserName NVARCHAR(256) NOT NULL,
    LoweredUserName NVARCHAR(256) NOT NULL,
    LastActivityDate DATETIME(6) NOT NULL,
    UNIQUE (ApplicationId, LoweredUserName));

CREATE TABLE aspnet_Membership (
    UserId CHAR(36) PRIMARY KEY,
    Password NVARCHAR(128) NOT NULL,
    PasswordFormat INT NOT NULL,
    PasswordSalt NVARCHAR(128) NOT NULL,
    Email NVARCHAR(256),
    PasswordQuestion NVARCHAR(256),
    PasswordAnswer NVARCHAR(128),
    IsApproved BOOLEAN NOT NULL,
    IsLockedOut BOOLEAN NOT NULL,
    CreateDate DATETIME(6) NOT NULL,
    LastLoginDate DATETIME(6) NOT NULL,
    LastPasswordChangedDate DATETIME(6) NOT NULL,
    LastLockoutDate DATETIME(6) NOT NULL,
    FailedPasswordAttemptCount INT NOT NULL,
    FailedPasswordAttemptWindowStart DATETIME(6) NOT NULL);

CREATE TABLE aspnet_Roles (
    RoleId CHAR(36) PRIMARY KEY,
    ApplicationId CHAR(36) NOT NULL,
    RoleName NVARCHAR(256) NOT NULL,
    LoweredRoleName NVARCHAR(256) NOT NULL,
    UNIQUE (ApplicationId, LoweredRoleName));

CREATE TABLE aspnet_UsersInRoles (
    UserId CHAR(36) NOT NULL,
    RoleId CHAR(36) NOT NULL,
    PRIMARY KEY (UserId, RoleId));

DELIMITER //

-- AspNetDBSchemaChecker (SqlMembershipProvider: 'membership', SqlRoleProvider: 'role manager'; version '1'): 0 = fits
CREATE PROCEDURE aspnet_CheckSchemaVersion(Feature NVARCHAR(128), CompatibleSchemaVersion NVARCHAR(128),
    OUT ReturnVal INT)
BEGIN
    SET ReturnVal = IF(LOWER(Feature) IN ('membership', 'role manager') AND CompatibleSchemaVersion = '1', 0, 1);
END //

-- SqlMembershipProvider.CreateUser: 0 = created, 6 = name taken, 7 = e-mail taken, 10 = UserId taken, 1 = no application
CREATE PROCEDURE aspnet_Membership_CreateUser(ApplicationName NVARCHAR(256), UserName NVARCHAR(256),
    Password NVARCHAR(128), PasswordSalt NVARCHAR(128), Email NVARCHAR(256), PasswordQuestion NVARCHAR(256),
    PasswordAnswer NVARCHAR(128), IsApproved BOOLEAN, CurrentTimeUtc DATETIME(6), CreateDate DATETIME(6),
    UniqueEmail BOOLEAN, PasswordFormat INT, INOUT UserId CHAR(36), OUT ReturnVal INT)
proc: BEGIN
    DECLARE AppId CHAR(36) DEFAULT (SELECT ApplicationId FROM aspnet_Applications
        WHERE LoweredApplicationName = LOWER(ApplicationName));
    SET ReturnVal = CASE
        WHEN AppId IS NULL THEN 1
        WHEN EXISTS (SELECT 1 FROM aspnet_Users u WHERE u.ApplicationId = AppId
            AND u.LoweredUserName = LOWER(UserName)) THEN 6
        WHEN UniqueEmail AND EXISTS (SELECT 1 FROM aspnet_Users u JOIN aspnet_Membership m ON m.UserId = u.UserId
            WHERE u.ApplicationId = AppId AND LOWER(m.Email) = LOWER(Email)) THEN 7
        WHEN EXISTS (SELECT 1 FROM aspnet_Users u WHERE u.UserId = UserId) THEN 10
        ELSE 0 END;
    IF ReturnVal <> 0 THEN LEAVE proc; END IF;
    INSERT INTO aspnet_Users VALUES (UserId, AppId, UserName, LOWER(UserName), CreateDate);
    INSERT INTO aspnet_Membership VALUES (UserId, Password, PasswordFormat, PasswordSalt, Email, PasswordQuestion,
        PasswordAnswer, IsApproved, 0, CreateDate, CreateDate, CreateDate, '1754-01-01', 0, '1754-01-01');
END //

-- SqlMembershipProvider.GetUser(string, bool), also inside CreateUser and ValidateUser
CREATE PROCEDURE aspnet_Membership_GetUserByName(UserName NVARCHAR(256), ApplicationName NVARCHAR(256),
    CurrentTimeUtc DATETIME(6), UpdateLastActivity BOOLEAN)
BEGIN
    DECLARE Id CHAR(36) DEFAULT (SELECT u.UserId FROM aspnet_Users u JOIN aspnet_Applications a
        ON a.ApplicationId = u.ApplicationId JOIN aspnet_Membership m ON m.UserId = u.UserId
        WHERE a.LoweredApplicationName = LOWER(ApplicationName) AND u.LoweredUserName = LOWER(UserName));
    IF UpdateLastActivity THEN
        UPDATE aspnet_Users SET LastActivityDate = CurrentTimeUtc WHERE aspnet_Users.UserId = Id;
    END IF;
    SELECT m.Email, m.PasswordQuestion, NULL AS Comment, m.IsApproved, m.CreateDate, m.LastLoginDate,
        u.LastActivityDate, m.LastPasswordChangedDate, u.UserId, m.IsLockedOut, m.LastLockoutDate
    FROM aspnet_Users u JOIN aspnet_Membership m ON m.UserId = u.UserId WHERE u.UserId = Id;
END //

-- SqlMembershipProvider.ValidateUser (GetPasswordInfo): 0 = row given, 1 = no such member
CREATE PROCEDURE aspnet_Membership_GetPasswordWithFormat(ApplicationName NVARCHAR(256), UserName NVARCHAR(256),
    UpdateLastLoginActivityDate BOOLEAN, CurrentTimeUtc DATETIME(6), OUT ReturnVal INT)
BEGIN
    SELECT m.Password, m.PasswordFormat, m.PasswordSalt, m.FailedPasswordAttemptCount,
        0 AS FailedPasswordAnswerAttemptCount, m.IsApproved, m.LastLoginDate, u.LastActivityDate
    FROM aspnet_Users u JOIN aspnet_Applications a ON a.ApplicationId = u.ApplicationId
        JOIN aspnet_Membership m ON m.UserId = u.UserId
    WHERE a.LoweredApplicationName = LOWER(ApplicationName) AND u.LoweredUserName = LOWER(UserName);
    SET ReturnVal = IF(FOUND_ROWS() = 0, 1, 0);
END //

-- SqlMembershipProvider.ValidateUser: counts wrong passwords (lock-out at MaxInvalidPasswordAttempts within
-- PasswordAttemptWindow minutes), records a log-in. 0 = done, 1 = no member, 99 = locked out
CREATE PROCEDURE aspnet_Membership_UpdateUserInfo(ApplicationName NVARCHAR(256), UserName NVARCHAR(256),
    IsPasswordCorrect BOOLEAN, UpdateLastLoginActivityDate BOOLEAN, MaxInvalidPasswordAttempts INT,
    PasswordAttemptWindow INT, CurrentTimeUtc DATETIME(6), LastLoginDate DATETIME(6), LastActivityDate DATETIME(6),
    OUT ReturnVal INT)
proc: BEGIN
    DECLARE Id CHAR(36) DEFAULT (SELECT u.UserId FROM aspnet_Users u JOIN aspnet_Applications a
        ON a.ApplicationId = u.ApplicationId
        WHERE a.LoweredApplicationName = LOWER(ApplicationName) AND u.LoweredUserName = LOWER(UserName));
    SET ReturnVal = IFNULL((SELECT IF(IsLockedOut, 99, 0) FROM aspnet_Membership WHERE UserId = Id), 1);
    IF ReturnVal <> 0 THEN LEAVE proc; END IF;
    IF IsPasswordCorrect THEN
        UPDATE aspnet_Membership SET FailedPasswordAttemptCount = 0,
            LastLoginDate = IF(UpdateLastLoginActivityDate, LastLoginDate, aspnet_Membership.LastLoginDate)
        WHERE UserId = Id;
        IF UpdateLastLoginActivityDate THEN
            UPDATE aspnet_Users SET aspnet_Users.LastActivityDate = LastActivityDate WHERE aspnet_Users.UserId = Id;
        END IF;
    ELSE
        UPDATE aspnet_Membership SET
            FailedPasswordAttemptCount = IF(CurrentTimeUtc > FailedPasswordAttemptWindowStart
                + INTERVAL PasswordAttemptWindow MINUTE, 1, FailedPasswordAttemptCount + 1),
            FailedPasswordAttemptWindowStart = IF(FailedPasswordAttemptCount = 1, CurrentTimeUtc,
                FailedPasswordAttemptWindowStart),
            IsLockedOut = FailedPasswordAttemptCount >= MaxInvalidPasswordAttempts,
            LastLockoutDate = IF(IsLockedOut, CurrentTimeUtc, LastLockoutDate)
        WHERE UserId = Id;
    END IF;
END //

-- SqlRoleProvider.AddUsersToRoles (comma-separated names, trimmed as SQL Server's procedure trims them): 0 = added,
-- 2 = a user or role not found, 3 = a user already in a role
CREATE PROCEDURE aspnet_UsersInRoles_AddUsersToRoles(RoleNames NVARCHAR(4000), UserNames NVARCHAR(4000),
    ApplicationName NVARCHAR(256), CurrentTimeUtc DATETIME(6), OUT ReturnVal INT)
BEGIN
    DECLARE AppId CHAR(36) DEFAULT (SELECT ApplicationId FROM aspnet_Applications
        WHERE LoweredApplicationName = LOWER(ApplicationName));
    DECLARE Users NVARCHAR(4000) DEFAULT REGEXP_REPLACE(LOWER(UserNames), '^\\s+|\\s*(,)\\s*|\\s+$', '\\1');
    DECLARE Roles NVARCHAR(4000) DEFAULT REGEXP_REPLACE(LOWER(RoleNames), '^\\s+|\\s*(,)\\s*|\\s+$', '\\1');
    SET ReturnVal = CASE
        WHEN (SELECT COUNT(*) FROM aspnet_Users WHERE ApplicationId = AppId AND FIND_IN_SET(LoweredUserName, Users))
                <> 1 + LENGTH(Users) - LENGTH(REPLACE(Users, ',', ''))
            OR (SELECT COUNT(*) FROM aspnet_Roles WHERE ApplicationId = AppId AND FIND_IN_SET(LoweredRoleName, Roles))
                <> 1 + LENGTH(Roles) - LENGTH(REPLACE(Roles, ',', '')) THEN 2
        WHEN EXISTS (SELECT 1 FROM aspnet_UsersInRoles ur JOIN aspnet_Users u ON u.UserId = ur.UserId
                JOIN aspnet_Roles r ON r.RoleId = ur.RoleId WHERE u.ApplicationId = AppId
                AND FIND_IN_SET(u.LoweredUserName, Users) AND FIND_IN_SET(r.LoweredRoleName, Roles)) THEN 3
        ELSE 0 END;
    IF ReturnVal = 0 THEN
        INSERT INTO aspnet_UsersInRoles SELECT u.UserId, r.RoleId FROM aspnet_Users u, aspnet_Roles r
        WHERE u.ApplicationId = AppId AND FIND_IN_SET(u.LoweredUserName, Users)
            AND r.ApplicationId = AppId AND FIND_IN_SET(r.LoweredRoleName, Roles);
    END IF;
END //

DELIMITER ;
