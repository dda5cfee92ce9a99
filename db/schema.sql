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
    JobPositionSid int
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
    currencyNameZhCn nvarchar(50) NULL,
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

-- == admin ==
-- Master lists behind the data-bound list controls (src/BrilaBex/Web): value = the sid, text = the
-- English name or its ZhCn column by lingo. Seed rows: China is country 1.
CREATE TABLE CountryMaster (
    countrySid int IDENTITY(1,1) PRIMARY KEY,
    countryName nvarchar(100) NOT NULL,
    countryNameZhCn nvarchar(100) NULL
)
GO
INSERT INTO CountryMaster (countryName, countryNameZhCn) VALUES ('China', N'中国')
INSERT INTO CountryMaster (countryName, countryNameZhCn) VALUES ('United States', N'美国')
INSERT INTO CountryMaster (countryName, countryNameZhCn) VALUES ('Canada', N'加拿大')
INSERT INTO CountryMaster (countryName, countryNameZhCn) VALUES ('United Kingdom', N'英国')
INSERT INTO CountryMaster (countryName, countryNameZhCn) VALUES ('Australia', N'澳大利亚')
INSERT INTO CountryMaster (countryName, countryNameZhCn) VALUES ('Singapore', N'新加坡')
INSERT INTO CountryMaster (countryName, countryNameZhCn) VALUES ('Japan', N'日本')
INSERT INTO CountryMaster (countryName, countryNameZhCn) VALUES ('Germany', N'德国')
GO
CREATE TABLE ProvinceMaster (
    provinceSid int IDENTITY(1,1) PRIMARY KEY,
    countrySid int NOT NULL,
    provinceName nvarchar(100) NOT NULL,
    provinceNameZhCn nvarchar(100) NULL
)
GO
INSERT INTO ProvinceMaster (countrySid, provinceName, provinceNameZhCn) VALUES (1, 'Beijing', N'北京')
INSERT INTO ProvinceMaster (countrySid, provinceName, provinceNameZhCn) VALUES (1, 'Shanghai', N'上海')
INSERT INTO ProvinceMaster (countrySid, provinceName, provinceNameZhCn) VALUES (1, 'Tianjin', N'天津')
INSERT INTO ProvinceMaster (countrySid, provinceName, provinceNameZhCn) VALUES (1, 'Chongqing', N'重庆')
INSERT INTO ProvinceMaster (countrySid, provinceName, provinceNameZhCn) VALUES (1, 'Guangdong', N'广东')
INSERT INTO ProvinceMaster (countrySid, provinceName, provinceNameZhCn) VALUES (1, 'Jiangsu', N'江苏')
INSERT INTO ProvinceMaster (countrySid, provinceName, provinceNameZhCn) VALUES (1, 'Zhejiang', N'浙江')
INSERT INTO ProvinceMaster (countrySid, provinceName, provinceNameZhCn) VALUES (1, 'Shandong', N'山东')
INSERT INTO ProvinceMaster (countrySid, provinceName, provinceNameZhCn) VALUES (1, 'Sichuan', N'四川')
INSERT INTO ProvinceMaster (countrySid, provinceName, provinceNameZhCn) VALUES (1, 'Hubei', N'湖北')
INSERT INTO ProvinceMaster (countrySid, provinceName, provinceNameZhCn) VALUES (1, 'Fujian', N'福建')
INSERT INTO ProvinceMaster (countrySid, provinceName, provinceNameZhCn) VALUES (1, 'Liaoning', N'辽宁')
INSERT INTO ProvinceMaster (countrySid, provinceName, provinceNameZhCn) VALUES (1, 'Hong Kong', N'香港')
INSERT INTO ProvinceMaster (countrySid, provinceName, provinceNameZhCn) VALUES (2, 'California', N'加利福尼亚州')
INSERT INTO ProvinceMaster (countrySid, provinceName, provinceNameZhCn) VALUES (2, 'New York', N'纽约州')
INSERT INTO ProvinceMaster (countrySid, provinceName, provinceNameZhCn) VALUES (2, 'Texas', N'得克萨斯州')
INSERT INTO ProvinceMaster (countrySid, provinceName, provinceNameZhCn) VALUES (3, 'Ontario', N'安大略省')
INSERT INTO ProvinceMaster (countrySid, provinceName, provinceNameZhCn) VALUES (3, 'British Columbia', N'不列颠哥伦比亚省')
INSERT INTO ProvinceMaster (countrySid, provinceName, provinceNameZhCn) VALUES (4, 'England', N'英格兰')
INSERT INTO ProvinceMaster (countrySid, provinceName, provinceNameZhCn) VALUES (5, 'New South Wales', N'新南威尔士州')
INSERT INTO ProvinceMaster (countrySid, provinceName, provinceNameZhCn) VALUES (6, 'Singapore', N'新加坡')
INSERT INTO ProvinceMaster (countrySid, provinceName, provinceNameZhCn) VALUES (7, 'Tokyo', N'东京都')
INSERT INTO ProvinceMaster (countrySid, provinceName, provinceNameZhCn) VALUES (8, 'Bavaria', N'巴伐利亚州')
GO
CREATE TABLE CityMaster (
    citySid int IDENTITY(1,1) PRIMARY KEY,
    countrySid int NOT NULL,
    provinceSid int NOT NULL,
    cityName nvarchar(100) NOT NULL,
    cityNameZhCn nvarchar(100) NULL
)
GO
INSERT INTO CityMaster (countrySid, provinceSid, cityName, cityNameZhCn) VALUES (1, 1, 'Beijing', N'北京')
INSERT INTO CityMaster (countrySid, provinceSid, cityName, cityNameZhCn) VALUES (1, 2, 'Shanghai', N'上海')
INSERT INTO CityMaster (countrySid, provinceSid, cityName, cityNameZhCn) VALUES (1, 3, 'Tianjin', N'天津')
INSERT INTO CityMaster (countrySid, provinceSid, cityName, cityNameZhCn) VALUES (1, 4, 'Chongqing', N'重庆')
INSERT INTO CityMaster (countrySid, provinceSid, cityName, cityNameZhCn) VALUES (1, 5, 'Guangzhou', N'广州')
INSERT INTO CityMaster (countrySid, provinceSid, cityName, cityNameZhCn) VALUES (1, 5, 'Shenzhen', N'深圳')
INSERT INTO CityMaster (countrySid, provinceSid, cityName, cityNameZhCn) VALUES (1, 6, 'Nanjing', N'南京')
INSERT INTO CityMaster (countrySid, provinceSid, cityName, cityNameZhCn) VALUES (1, 6, 'Suzhou', N'苏州')
INSERT INTO CityMaster (countrySid, provinceSid, cityName, cityNameZhCn) VALUES (1, 7, 'Hangzhou', N'杭州')
INSERT INTO CityMaster (countrySid, provinceSid, cityName, cityNameZhCn) VALUES (1, 9, 'Chengdu', N'成都')
INSERT INTO CityMaster (countrySid, provinceSid, cityName, cityNameZhCn) VALUES (1, 10, 'Wuhan', N'武汉')
INSERT INTO CityMaster (countrySid, provinceSid, cityName, cityNameZhCn) VALUES (1, 13, 'Hong Kong', N'香港')
INSERT INTO CityMaster (countrySid, provinceSid, cityName, cityNameZhCn) VALUES (2, 14, 'San Francisco', N'旧金山')
INSERT INTO CityMaster (countrySid, provinceSid, cityName, cityNameZhCn) VALUES (2, 15, 'New York', N'纽约')
INSERT INTO CityMaster (countrySid, provinceSid, cityName, cityNameZhCn) VALUES (3, 17, 'Toronto', N'多伦多')
INSERT INTO CityMaster (countrySid, provinceSid, cityName, cityNameZhCn) VALUES (4, 19, 'London', N'伦敦')
INSERT INTO CityMaster (countrySid, provinceSid, cityName, cityNameZhCn) VALUES (6, 21, 'Singapore', N'新加坡')
GO
CREATE TABLE DegreeMaster (
    degreeSid int IDENTITY(1,1) PRIMARY KEY,
    degreeName nvarchar(100) NOT NULL,
    degreeNameZhCn nvarchar(100) NULL
)
GO
INSERT INTO DegreeMaster (degreeName, degreeNameZhCn) VALUES ('High School', N'高中')
INSERT INTO DegreeMaster (degreeName, degreeNameZhCn) VALUES ('Diploma', N'大专')
INSERT INTO DegreeMaster (degreeName, degreeNameZhCn) VALUES ('Bachelor', N'学士')
INSERT INTO DegreeMaster (degreeName, degreeNameZhCn) VALUES ('Master', N'硕士')
INSERT INTO DegreeMaster (degreeName, degreeNameZhCn) VALUES ('MBA', N'工商管理硕士')
INSERT INTO DegreeMaster (degreeName, degreeNameZhCn) VALUES ('Doctorate', N'博士')
GO
-- Phone types in list order Home 1, Mobile 2, Fax 3, Work 4 (index 0 of a list is "-- Select --").
CREATE TABLE PhoneTypeMaster (
    phoneTypeSid int IDENTITY(1,1) PRIMARY KEY,
    description nvarchar(100) NOT NULL,
    descriptionZhCn nvarchar(100) NULL
)
GO
INSERT INTO PhoneTypeMaster (description, descriptionZhCn) VALUES ('Home', N'住宅')
INSERT INTO PhoneTypeMaster (description, descriptionZhCn) VALUES ('Mobile', N'手机')
INSERT INTO PhoneTypeMaster (description, descriptionZhCn) VALUES ('Fax', N'传真')
INSERT INTO PhoneTypeMaster (description, descriptionZhCn) VALUES ('Work', N'办公')
GO
CREATE TABLE EthnicityMaster (
    ethnicitySid int IDENTITY(1,1) PRIMARY KEY,
    description nvarchar(100) NOT NULL,
    descriptionZhCn nvarchar(100) NULL
)
GO
INSERT INTO EthnicityMaster (description, descriptionZhCn) VALUES ('Han', N'汉族')
INSERT INTO EthnicityMaster (description, descriptionZhCn) VALUES ('Zhuang', N'壮族')
INSERT INTO EthnicityMaster (description, descriptionZhCn) VALUES ('Hui', N'回族')
INSERT INTO EthnicityMaster (description, descriptionZhCn) VALUES ('Manchu', N'满族')
INSERT INTO EthnicityMaster (description, descriptionZhCn) VALUES ('Uyghur', N'维吾尔族')
INSERT INTO EthnicityMaster (description, descriptionZhCn) VALUES ('Miao', N'苗族')
INSERT INTO EthnicityMaster (description, descriptionZhCn) VALUES ('Mongol', N'蒙古族')
INSERT INTO EthnicityMaster (description, descriptionZhCn) VALUES ('Tibetan', N'藏族')
INSERT INTO EthnicityMaster (description, descriptionZhCn) VALUES ('Other', N'其他')
GO
UPDATE CurrencyMaster SET currencyNameZhCn = N'人民币' WHERE currencyName = 'RMB'
UPDATE CurrencyMaster SET currencyNameZhCn = N'美元' WHERE currencyName = 'USD'
UPDATE CurrencyMaster SET currencyNameZhCn = N'港币' WHERE currencyName = 'HKD'
INSERT INTO CurrencyMaster (currencyName, currencyNameZhCn, lingo) VALUES ('EUR', N'欧元', 'en-us')
INSERT INTO CurrencyMaster (currencyName, currencyNameZhCn, lingo) VALUES ('GBP', N'英镑', 'en-us')
GO
CREATE TABLE BonusBasisMaster (
    bonusBasisSid int IDENTITY(1,1) PRIMARY KEY,
    description nvarchar(100) NOT NULL,
    descriptionZhCn nvarchar(100) NULL
)
GO
INSERT INTO BonusBasisMaster (description, descriptionZhCn) VALUES ('Annual', N'年度')
INSERT INTO BonusBasisMaster (description, descriptionZhCn) VALUES ('Quarterly', N'季度')
INSERT INTO BonusBasisMaster (description, descriptionZhCn) VALUES ('Monthly', N'月度')
INSERT INTO BonusBasisMaster (description, descriptionZhCn) VALUES ('Performance based', N'按业绩')
INSERT INTO BonusBasisMaster (description, descriptionZhCn) VALUES ('Commission', N'佣金')
GO
CREATE TABLE StockPlanMaster (
    stockPlanSid int IDENTITY(1,1) PRIMARY KEY,
    description nvarchar(100) NOT NULL,
    descriptionZhCn nvarchar(100) NULL
)
GO
INSERT INTO StockPlanMaster (description, descriptionZhCn) VALUES ('None', N'无')
INSERT INTO StockPlanMaster (description, descriptionZhCn) VALUES ('Stock options', N'股票期权')
INSERT INTO StockPlanMaster (description, descriptionZhCn) VALUES ('Restricted stock', N'限制性股票')
INSERT INTO StockPlanMaster (description, descriptionZhCn) VALUES ('Employee stock purchase plan', N'员工购股计划')
GO
CREATE TABLE IndustryMaster (
    industrySid int IDENTITY(1,1) PRIMARY KEY,
    description nvarchar(100) NOT NULL,
    descriptionZhCn nvarchar(100) NULL
)
GO
INSERT INTO IndustryMaster (description, descriptionZhCn) VALUES ('Information Technology', N'信息技术')
INSERT INTO IndustryMaster (description, descriptionZhCn) VALUES ('Banking and Finance', N'银行与金融')
INSERT INTO IndustryMaster (description, descriptionZhCn) VALUES ('Manufacturing', N'制造业')
INSERT INTO IndustryMaster (description, descriptionZhCn) VALUES ('Pharmaceuticals', N'医药')
INSERT INTO IndustryMaster (description, descriptionZhCn) VALUES ('Retail', N'零售')
INSERT INTO IndustryMaster (description, descriptionZhCn) VALUES ('Telecommunications', N'电信')
INSERT INTO IndustryMaster (description, descriptionZhCn) VALUES ('Consulting', N'咨询')
INSERT INTO IndustryMaster (description, descriptionZhCn) VALUES ('Education', N'教育')
INSERT INTO IndustryMaster (description, descriptionZhCn) VALUES ('Energy', N'能源')
INSERT INTO IndustryMaster (description, descriptionZhCn) VALUES ('Real Estate', N'房地产')
GO
-- Admin-kept phrase masters. Sub-categories group the entries of each master.
CREATE TABLE subCategoryPersonalityStrengthsMaster (
    subCategorySid int IDENTITY(1,1) PRIMARY KEY,
    subCategoryName nvarchar(200) NOT NULL
)
GO
CREATE TABLE subCategoryPositionAchievementsMaster (
    subCategorySid int IDENTITY(1,1) PRIMARY KEY,
    subCategoryName nvarchar(200) NOT NULL
)
GO
CREATE TABLE subCategoryPositionResponsibilitiesMaster (
    subCategorySid int IDENTITY(1,1) PRIMARY KEY,
    subCategoryName nvarchar(200) NOT NULL
)
GO
CREATE TABLE PersonalityStrengthsMaster (
    personalityStrengthSid int IDENTITY(1,1) PRIMARY KEY,
    Strength nvarchar(400) NOT NULL,
    StrengthZhCn nvarchar(400) NULL,
    subCategorySid int NULL,
    isTemp bit NOT NULL DEFAULT 0,
    isActive bit NOT NULL DEFAULT 1,
    isDisplayed bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE PositionNameMaster (
    positionNameSid int IDENTITY(1,1) PRIMARY KEY,
    positionName nvarchar(200) NOT NULL,
    positionNameZhCn nvarchar(200) NULL
)
GO
CREATE TABLE PositionResponsibilitiesMaster (
    positionResponsibilitySid int IDENTITY(1,1) PRIMARY KEY,
    positionNameSid int NOT NULL,
    Description nvarchar(1000) NOT NULL,
    DescriptionZhCn nvarchar(1000) NULL,
    subCategorySid int NULL,
    isTemp bit NOT NULL DEFAULT 0,
    isActive bit NOT NULL DEFAULT 1,
    isDisplayed bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE PositionAchievementsMaster (
    positionAchievementSid int IDENTITY(1,1) PRIMARY KEY,
    positionNameSid int NOT NULL,
    Achievement nvarchar(1000) NOT NULL,
    AchievementZhCn nvarchar(1000) NULL,
    subCategorySid int NULL,
    isTemp bit NOT NULL DEFAULT 0,
    isActive bit NOT NULL DEFAULT 1,
    isDisplayed bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE WinningAttributesMaster (
    winningAttributeSid int IDENTITY(1,1) PRIMARY KEY,
    positionNameSid int NULL,
    Description nvarchar(1000) NOT NULL,
    DescriptionZhCn nvarchar(1000) NULL,
    isActive bit NOT NULL DEFAULT 1,
    isDisplayed bit NOT NULL DEFAULT 1
)
GO

-- == company ==
-- Kinds of company user; CompanyUsers.UserType holds the userTypeSid.
CREATE TABLE UserType (
    userTypeSid int PRIMARY KEY,
    UserType nvarchar(50) NOT NULL
)
GO
INSERT INTO UserType (userTypeSid, UserType) VALUES (1, 'CompanyManualInputUser')
INSERT INTO UserType (userTypeSid, UserType) VALUES (2, 'CompanyUser')
INSERT INTO UserType (userTypeSid, UserType) VALUES (3, 'CompanyAdminUser')
GO

CREATE PROCEDURE spS_CompanyUsers
    @companySid int,
    @companyUserSid int
AS
    SELECT u.companyUserSid, u.companySid, u.firstName, u.middleName, u.lastName, u.emailAddress, u.password, u.UserType AS userTypeSid,
        t.UserType AS userType, u.isAdmin
    FROM CompanyUsers u LEFT JOIN UserType t ON t.userTypeSid = u.UserType
    WHERE (@companySid IS NULL OR u.companySid = @companySid) AND (@companyUserSid IS NULL OR u.companyUserSid = @companyUserSid)
    ORDER BY u.companyUserSid
GO

CREATE PROCEDURE spI_CompanyUsers
    @companySid int, @firstName nvarchar(400), @middleName nvarchar(400), @lastName nvarchar(400), @emailAddress nvarchar(100),
    @password nvarchar(400), @userType int, @isAdmin bit
AS
    INSERT INTO CompanyUsers (CompanySid, CompanyName, FirstName, MiddleName, LastName, EmailAddress, Password, UserType, IsAdmin, MailLanguage)
    SELECT @companySid, Name, @firstName, @middleName, @lastName, @emailAddress, @password, @userType, ISNULL(@isAdmin, 0), MailLanguage
    FROM Company WHERE companySid = @companySid
GO

CREATE PROCEDURE spU_CompanyUsers
    @companyUserSid int, @firstName nvarchar(400), @middleName nvarchar(400), @lastName nvarchar(400), @emailAddress nvarchar(100),
    @password nvarchar(400), @userType int, @isAdmin bit
AS
    UPDATE CompanyUsers SET FirstName = @firstName, MiddleName = @middleName, LastName = @lastName, EmailAddress = @emailAddress,
        Password = @password, UserType = ISNULL(@userType, UserType), IsAdmin = ISNULL(@isAdmin, IsAdmin)
    WHERE companyUserSid = @companyUserSid
GO

CREATE PROCEDURE spU_Company
    @companySid int, @Address1 nvarchar(400), @Address2 nvarchar(400), @Address3 nvarchar(400), @city nvarchar(400), @countrySid int,
    @description nvarchar(4000), @logo image, @minilogo image, @Division nvarchar(400), @Fax1Countrycode nvarchar(400),
    @Fax2Areacode nvarchar(400), @Fax3Fax nvarchar(400), @name nvarchar(400), @Phone1Countrycode nvarchar(400),
    @Phone2Areacode nvarchar(400), @Phone3Phone nvarchar(400), @PhoneExt nvarchar(400), @ProvinceSid int, @ZipCode nvarchar(400),
    @size tinyint, @environment tinyint
AS
    UPDATE Company SET Address1 = @Address1, Address2 = @Address2, Address3 = @Address3, City = @city, CountrySid = @countrySid,
        Description = @description, Logo = ISNULL(@logo, Logo), MiniLogo = ISNULL(@minilogo, MiniLogo), Division = @Division,
        Fax1Countrycode = @Fax1Countrycode, Fax2Areacode = @Fax2Areacode, Fax3Fax = @Fax3Fax, Name = ISNULL(@name, Name),
        Phone1Countrycode = @Phone1Countrycode, Phone2Areacode = @Phone2Areacode, Phone3Phone = @Phone3Phone, PhoneExt = @PhoneExt,
        ProvinceSid = @ProvinceSid, ZipCode = @ZipCode, Size = ISNULL(@size, Size), Environment = ISNULL(@environment, Environment)
    WHERE companySid = @companySid
GO

IF NOT EXISTS (SELECT 1 FROM MailMessages WHERE MailName = 'PasswordRecovery') INSERT INTO MailMessages (MailName, MailSubject, MailMessage) VALUES ('PasswordRecovery', '2030Rx: your password', 'Dear user,<br>your login is $userName$ and your password is $password$.<br>Log in at <a href="$loginSite$">$loginSite$</a>.')
IF NOT EXISTS (SELECT 1 FROM MailMessages WHERE MailName = 'PasswordRecovery_zh_CN') INSERT INTO MailMessages (MailName, MailSubject, MailMessage) VALUES ('PasswordRecovery_zh_CN', '2030Rx: 您的密码', '您好，<br>您的登录名是 $userName$，密码是 $password$。<br>请在 <a href="$loginSite$">$loginSite$</a> 登录。')
GO

-- Copies of tables that other areas' sections define (candidate: ConfirmationEmail; jobspec: PostingStatus),
-- here until those sections are merged: keep one copy of each.
CREATE TABLE ConfirmationEmail (
    confirmationEmailSid int IDENTITY(1,1) PRIMARY KEY,
    CompanySid int NOT NULL,
    Description nvarchar(4000),
    UpdateDate datetime,
    UserID int
)
GO
CREATE TABLE PostingStatus (
    postingStatusSid int IDENTITY(1,1) PRIMARY KEY,
    CompanySid int NOT NULL,
    JobID int, PlanPurchase int NOT NULL DEFAULT 0, UserID int, UserName nvarchar(400), JobTitle nvarchar(400),
    Kind int NOT NULL,
    PostingDate datetime
)
GO

-- == payment ==
-- Orders of posting credits: method A (Alipay, settled by its verified notify), M (manual transfer),
-- B (PayPal, verified IPN), C (zero total); Custom is the plan as BrilaBex.CommonClasses.Payment writes it.
CREATE TABLE CompanyOrder (
    orderSid int IDENTITY(1,1) PRIMARY KEY,
    CompanySid int NOT NULL,
    Postings int NOT NULL,
    IsFlash bit NOT NULL, IsStar bit NOT NULL, IsColor bit NOT NULL, IsBold bit NOT NULL,
    Method nchar(1) NOT NULL,
    TradeNo nvarchar(100),
    Confirmed bit NOT NULL,
    Settled bit NOT NULL,
    Custom nvarchar(400),
    OrderDate datetime
)
GO
