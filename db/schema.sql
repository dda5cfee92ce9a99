-- BrilaBex database schema (T-SQL). Batches are separated by lines containing only GO.
-- Also loaded by stubs/SqlServer, the SQL Server stand-in used because SQL Server can't be had on this machine.

CREATE TABLE Candidate (
    candidateSid int IDENTITY(1,1) PRIMARY KEY,
    birthCountry nvarchar(400),
    birthDay int,
    birthMonth int,
    birthProvince nvarchar(400),
    birthYear int,
    citizenship nvarchar(400),
    city nvarchar(400),
    cityZhCn nvarchar(400),
    CoverLetter nvarchar(4000),
    CoverLetterChinese nvarchar(4000),
    emailAddress nvarchar(100) NOT NULL UNIQUE,
    ethnicitySid int,
    firstName nvarchar(400),
    firstNameZhCn nvarchar(400),
    fullName nvarchar(400),
    HeardFrom nvarchar(400),
    HeardFromOthers nvarchar(400),
    homeAddrLine1 nvarchar(400),
    homeAddrLine1ZhCn nvarchar(400),
    homeAddrLine2 nvarchar(400),
    homeAddrLine2ZhCn nvarchar(400),
    homeCountrySid int,
    homeProvinceSid int,
    isHiddenFromAllEmployers bit NOT NULL DEFAULT 0,
    lastName nvarchar(400),
    lastNameZhCn nvarchar(400),
    MailLanguage nvarchar(400),
    nationality nvarchar(400),
    password nvarchar(400),
    phone1AreaCode nvarchar(400),
    phone1CountryCode nvarchar(400),
    phone1Ext nvarchar(400),
    phone1Phone nvarchar(400),
    phone1TypeId int,
    phone2AreaCode nvarchar(400),
    phone2CountryCode nvarchar(400),
    phone2Ext nvarchar(400),
    phone2Phone nvarchar(400),
    phone2TypeId int,
    phone3AreaCode nvarchar(400),
    phone3CountryCode nvarchar(400),
    phone3Ext nvarchar(400),
    phone3Phone nvarchar(400),
    phone3TypeId int,
    phone4AreaCode nvarchar(400),
    phone4CountryCode nvarchar(400),
    phone4Ext nvarchar(400),
    phone4Phone nvarchar(400),
    phone4TypeId int,
    RTPSid int,
    status int,
    UserAgreeYes bit NOT NULL DEFAULT 0,
    zipCode nvarchar(400),
    ethnicityDescription nvarchar(4000),
    homeCountryName nvarchar(400),
    homeProvinceName nvarchar(400),
    middleName nvarchar(400),
    phoneType1description nvarchar(400),
    phoneType2description nvarchar(400),
    phoneType3description nvarchar(400),
    phoneType4description nvarchar(400),
    createdDate datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE Company (
    companySid int IDENTITY(1,1) PRIMARY KEY,
    Address1 nvarchar(400),
    Address1ZhCn nvarchar(400),
    Address2 nvarchar(400),
    Address2ZhCn nvarchar(400),
    Address3 nvarchar(400),
    Address3ZhCn nvarchar(400),
    BlindAdName nvarchar(400),
    BlindAdNameZhCn nvarchar(400),
    BusinessRegristration nvarchar(400),
    City nvarchar(400),
    ContactEmail nvarchar(400),
    ContactName nvarchar(400),
    ContactNameZhCn nvarchar(400),
    CountrySid int,
    Coverage tinyint,
    Date datetime,
    Description nvarchar(4000),
    DescriptionZhCn nvarchar(4000),
    Division nvarchar(400),
    Environment tinyint,
    Fax1Countrycode nvarchar(400),
    Fax2Areacode nvarchar(400),
    Fax3Fax nvarchar(400),
    FirstName nvarchar(400),
    FlashImage image,
    IsApplyAvator bit NOT NULL DEFAULT 0,
    IsApplyBold bit NOT NULL DEFAULT 0,
    IsApplyColor bit NOT NULL DEFAULT 0,
    IsApplyFlash bit NOT NULL DEFAULT 0,
    IsDeleted bit NOT NULL DEFAULT 0,
    LastName nvarchar(400),
    LastNameZhCn nvarchar(400),
    Logo image,
    MailLanguage nvarchar(400),
    MiddleName nvarchar(400),
    MiddleNameZhCn nvarchar(400),
    MiniLogo image,
    MobilePhone nvarchar(400),
    Name nvarchar(400),
    NameZhCn nvarchar(400),
    Phone1Countrycode nvarchar(400),
    Phone2Areacode nvarchar(400),
    Phone3Phone nvarchar(400),
    PhoneExt nvarchar(400),
    PositionTitle nvarchar(400),
    PostingNo int,
    ProvinceSid int,
    RegNo nvarchar(400),
    Size tinyint,
    Stage tinyint,
    Style tinyint,
    TypeOfIndustry tinyint,
    Website nvarchar(400),
    ZipCode nvarchar(400),
    MarketSector tinyint,
    PaymentInfo nvarchar(400),
    Status int
)
GO
CREATE TABLE CompanyUsers (
    companyUserSid int IDENTITY(1,1) PRIMARY KEY,
    CompanyName nvarchar(400),
    CompanySid int,
    EmailAddress nvarchar(100) NOT NULL UNIQUE,
    FirstName nvarchar(400),
    IsAdmin bit NOT NULL DEFAULT 0,
    LastName nvarchar(400),
    MailLanguage nvarchar(400),
    MiddleName nvarchar(400),
    Password nvarchar(400),
    UserType nvarchar(400),
    CompanyStatus int,
    Deleted bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE Position (
    positionSid int IDENTITY(1,1) PRIMARY KEY,
    ActivationTime datetime,
    ClosingDate datetime,
    CompanySid int,
    CreatedBy int,
    CreationDate datetime,
    CurPositionNameSid int,
    DirectSupervisor nvarchar(400),
    FirstLineReports1 nvarchar(400),
    FirstLineReports10 nvarchar(400),
    FirstLineReports2 nvarchar(400),
    FirstLineReports3 nvarchar(400),
    FirstLineReports4 nvarchar(400),
    FirstLineReports5 nvarchar(400),
    FirstLineReports6 nvarchar(400),
    FirstLineReports7 nvarchar(400),
    FirstLineReports8 nvarchar(400),
    FirstLineReports9 nvarchar(400),
    isBlindAdName bit NOT NULL DEFAULT 0,
    IsFirstBillSent bit NOT NULL DEFAULT 0,
    IsReadyToPublish bit NOT NULL DEFAULT 0,
    JobMatrixSID int,
    NextPositionName nvarchar(400),
    NumTotalReports smallint,
    OtherDirectSupervisor nvarchar(400),
    positionName nvarchar(400),
    PositionType nvarchar(400),
    Reward int,
    SearchAttempts smallint,
    Status nvarchar(400),
    SummaryPositionTitle nvarchar(4000),
    YearsFrom int
)
GO
CREATE TABLE Applicants (
    applicantSid int IDENTITY(1,1) PRIMARY KEY,
    CandidateSid int,
    DateApplied datetime,
    JobPositionSid int,
    InvitationStatus nvarchar(50)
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

-- Site configuration: each row a named value (Global.Configuration, GeneralDAL.RetrieveConfiguration).
CREATE TABLE Configuration (
    configurationSid int IDENTITY(1,1) PRIMARY KEY,
    ConfigKey nvarchar(100) NOT NULL UNIQUE,
    ConfigValue nvarchar(500) NULL
)
GO
INSERT INTO Configuration (ConfigKey, ConfigValue) VALUES ('showLogo', 'true')
INSERT INTO Configuration (ConfigKey, ConfigValue) VALUES ('smtpServerName', '127.0.0.1')
INSERT INTO Configuration (ConfigKey, ConfigValue) VALUES ('smtpUser', 'info@brilabex.example')
INSERT INTO Configuration (ConfigKey, ConfigValue) VALUES ('smtpPassword', 'brilabex')
INSERT INTO Configuration (ConfigKey, ConfigValue) VALUES ('fromEmailAddress', 'info@brilabex.example')
INSERT INTO Configuration (ConfigKey, ConfigValue) VALUES ('toAccountEmailAddress', 'accounts@brilabex.example')
INSERT INTO Configuration (ConfigKey, ConfigValue) VALUES ('toOpenJobsEmailAddress', 'openjobs@brilabex.example')
INSERT INTO Configuration (ConfigKey, ConfigValue) VALUES ('Activation charge percentage', '5')
INSERT INTO Configuration (ConfigKey, ConfigValue) VALUES ('Placement percentage', '15')
INSERT INTO Configuration (ConfigKey, ConfigValue) VALUES ('Hire candidate percentage', '10')
INSERT INTO Configuration (ConfigKey, ConfigValue) VALUES ('Retain candidate percentage', '5')
INSERT INTO Configuration (ConfigKey, ConfigValue) VALUES ('Activation expiry hrs', '72')
INSERT INTO Configuration (ConfigKey, ConfigValue) VALUES ('isTrialStatus', 'false')
INSERT INTO Configuration (ConfigKey, ConfigValue) VALUES ('basePrice', '1000')
INSERT INTO Configuration (ConfigKey, ConfigValue) VALUES ('flashLogoPrice', '200')
INSERT INTO Configuration (ConfigKey, ConfigValue) VALUES ('starAvatorPrice', '100')
INSERT INTO Configuration (ConfigKey, ConfigValue) VALUES ('boldStypePrice', '50')
INSERT INTO Configuration (ConfigKey, ConfigValue) VALUES ('colorPrice', '50')
GO

-- Help texts shown beside page components, per language (en-us, zh-cn).
CREATE TABLE Help (
    helpSid int IDENTITY(1,1) PRIMARY KEY,
    PageName nvarchar(100) NOT NULL,
    ComponentName nvarchar(100) NOT NULL,
    Lingo nvarchar(10) NOT NULL,
    HelpText nvarchar(2000) NOT NULL
)
GO
INSERT INTO Help (PageName, ComponentName, Lingo, HelpText) VALUES ('CandidateResumeUpload', 'imgResumeHelp', 'en-us', 'Upload your resume as a Word, PDF or text file.')
INSERT INTO Help (PageName, ComponentName, Lingo, HelpText) VALUES ('CandidateResumeUpload', 'imgResumeHelp', 'zh-cn', '请上传 Word、PDF 或文本格式的简历。')
GO

-- Mail templates; the code replaces the [placeholders] in subject and body.
CREATE TABLE MailMessages (
    mailMessageSid int IDENTITY(1,1) PRIMARY KEY,
    MailName nvarchar(100) NOT NULL UNIQUE,
    MailSubject nvarchar(200) NOT NULL,
    MailMessage nvarchar(4000) NOT NULL
)
GO

CREATE TABLE CurrencyMaster (
    currencySid int IDENTITY(1,1) PRIMARY KEY,
    currencyName nvarchar(50) NOT NULL,
    lingo nvarchar(10) NULL
)
GO
INSERT INTO CurrencyMaster (currencyName, lingo) VALUES ('RMB', 'en-us')
INSERT INTO CurrencyMaster (currencyName, lingo) VALUES ('USD', 'en-us')
INSERT INTO CurrencyMaster (currencyName, lingo) VALUES ('HKD', 'en-us')
GO

-- Clicks on tracked links (TrackAndRedirect): the link's page code and the sender's sid.
CREATE TABLE Track (
    trackSid int IDENTITY(1,1) PRIMARY KEY,
    page nvarchar(20) NOT NULL,
    sid int NOT NULL,
    trackDate datetime NOT NULL
)
GO

-- == candidate ==
-- A company's own confirmation mail to applicants (company area owns it; the smallest form the candidate login reads).
CREATE TABLE ConfirmationEmail (
    confirmationEmailSid int IDENTITY(1,1) PRIMARY KEY,
    CompanySid int NOT NULL,
    Description nvarchar(4000),
    UpdateDate datetime,
    UserID int
)
GO
INSERT INTO MailMessages (MailName, MailSubject, MailMessage) VALUES ('PasswordRecovery', 'Your BrilaBex password', 'Dear $userName$,<br>your password is: $password$<br>Log in at <a href="$loginSite$">$loginSite$</a>')
INSERT INTO MailMessages (MailName, MailSubject, MailMessage) VALUES ('PasswordRecovery_zh_CN', '您的 BrilaBex 密码', '尊敬的 $userName$：<br>您的密码是：$password$<br>登录：<a href="$loginSite$">$loginSite$</a>')
INSERT INTO MailMessages (MailName, MailSubject, MailMessage) VALUES ('Confirmation Mail', 'Your application for $JobSpecTitle$ at $companyName$', 'Thank you for applying for $JobSpecTitle$ at $companyName$.<br>Log in at <a href="$loginSite$">$loginSite$</a> to follow your application.')
INSERT INTO MailMessages (MailName, MailSubject, MailMessage) VALUES ('Confirmation Mail_zh_CN', '您申请 $companyName$ 的 $JobSpecTitle$ 职位', '感谢您申请 $companyName$ 的 $JobSpecTitle$ 职位。<br>登录 <a href="$loginSite$">$loginSite$</a> 查看申请进度。')
GO
