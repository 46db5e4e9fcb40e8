-- VirtualRoomsDB: the tables of DomainObjects' LINQ to SQL entities (MariaDB dialect, database dbo)
CREATE TABLE tblDepartments (
    DepartmentID INT AUTO_INCREMENT PRIMARY KEY,
    Name NVARCHAR(100) NOT NULL);

CREATE TABLE tblCourses (
    CourseID INT AUTO_INCREMENT PRIMARY KEY,
    Name NVARCHAR(100) NOT NULL,
    DepartmentID INT NOT NULL);

CREATE TABLE tblSections (
    SectionID INT AUTO_INCREMENT PRIMARY KEY,
    SectionNo NVARCHAR(50) NOT NULL,
    CourseID INT NOT NULL);

CREATE TABLE tblRooms (
    RoomID INT AUTO_INCREMENT PRIMARY KEY,
    Name NVARCHAR(100) NOT NULL,
    CourseID INT NOT NULL,
    UserName NVARCHAR(256) NOT NULL,
    Active BOOLEAN NOT NULL);

CREATE TABLE tblStudents (
    StudentID INT AUTO_INCREMENT PRIMARY KEY);

CREATE TABLE tblWaitingLists (
    WaitingRoomID INT AUTO_INCREMENT PRIMARY KEY,
    RoomID INT NOT NULL,
    UserName NVARCHAR(256) NOT NULL,
    IsSelected BOOLEAN NOT NULL,
    Active BOOLEAN NOT NULL,
    DateModified DATETIME(6) NOT NULL);

CREATE TABLE tblUserInfos (
    UserInfoID INT AUTO_INCREMENT PRIMARY KEY,
    UserName NVARCHAR(256) NOT NULL,
    FirstName NVARCHAR(100),
    LastName NVARCHAR(100));

CREATE TABLE tblRoomSessions (
    RoomSessionID INT AUTO_INCREMENT PRIMARY KEY,
    UserId CHAR(36),
    Guid VARCHAR(50),
    WaitingListID INT NOT NULL,
    TutorUserName NVARCHAR(256) NOT NULL,
    TutorComments NVARCHAR(500),
    Active BOOLEAN NOT NULL,
    DateCreated DATETIME(6) NOT NULL,
    DateModified DATETIME(6) NOT NULL,
    IsSessionOver BOOLEAN NOT NULL,
    IsSessionStarted BOOLEAN NOT NULL,
    SessionStartDate DATETIME(6) NOT NULL,
    SessionEndDate DATETIME(6) NOT NULL);

-- on SQL Server the ASP.NET membership schema holds aspnet_Users; the entities need only its key
CREATE TABLE IF NOT EXISTS aspnet_Users (
    UserId CHAR(36) PRIMARY KEY);

-- the membership application and role the providers name (VirtualRoomProvider, VirtualRoomRoleProvider)
INSERT INTO aspnet_Applications VALUES (UUID(), 'VirtualRoom', 'virtualroom');
INSERT INTO aspnet_Roles SELECT UUID(), ApplicationId, 'Student', 'student' FROM aspnet_Applications
    WHERE LoweredApplicationName = 'virtualroom';
