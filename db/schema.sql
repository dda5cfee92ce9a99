-- BrilaBex database schema (T-SQL). Batches are separated by lines containing only GO.
-- Also loaded by stubs/SqlServer, the SQL Server stand-in used because SQL Server can't be had on this machine.

CREATE TABLE Candidate (
    candidateSid int IDENTITY(1,1) PRIMARY KEY,
    emailAddress nvarchar(100) NOT NULL UNIQUE,
    password nvarchar(100) NULL,
    firstName nvarchar(50) NULL,
    lastName nvarchar(50) NULL,
    mailLanguage nvarchar(10) NULL,
    createdDate datetime NOT NULL DEFAULT GETDATE()
)
GO

CREATE TABLE Company (
    companySid int IDENTITY(1,1) PRIMARY KEY,
    companyName nvarchar(200) NULL,
    ContactEmail nvarchar(100) NULL,
    mailLanguage nvarchar(10) NULL
)
GO

CREATE TABLE CompanyUsers (
    companyUserSid int IDENTITY(1,1) PRIMARY KEY,
    companySid int NULL,
    emailAddress nvarchar(100) NOT NULL UNIQUE,
    password nvarchar(100) NULL,
    mailLanguage nvarchar(10) NULL
)
GO

CREATE TABLE Counts (
    EnglishCount int NOT NULL,
    ChineseCount int NOT NULL
)
GO
INSERT INTO Counts (EnglishCount, ChineseCount) VALUES (0, 0)
GO

-- A mail campaign's recipients and whether they clicked the link in it.
CREATE TABLE DemoMailRecipients (
    userid nvarchar(8) NOT NULL PRIMARY KEY,
    emailAddress nvarchar(100) NULL,
    clicked bit NOT NULL DEFAULT 0,
    clickedDate datetime NULL
)
GO

CREATE PROCEDURE SetStatusClicked
    @userid nvarchar(8)
AS
    UPDATE DemoMailRecipients SET clicked = 1, clickedDate = GETDATE() WHERE userid = @userid
GO
