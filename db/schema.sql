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
    createdDate datetime NOT NULL DEFAULT GETDATE(),
    CVWriteStatus int NOT NULL DEFAULT 0,
    CVWriteTrial bit NOT NULL DEFAULT 0,
    AlipayTradeNo nvarchar(50) NULL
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
-- Job matrix: management function (job function) x level x business function x industry.
CREATE TABLE ManagementFunctionMaster (
    managementFunctionSid int IDENTITY(1,1) PRIMARY KEY,
    description nvarchar(100) NOT NULL,
    descriptionZhCn nvarchar(100) NULL
)
GO
INSERT INTO ManagementFunctionMaster (description, descriptionZhCn) VALUES ('Sales', N'销售')
INSERT INTO ManagementFunctionMaster (description, descriptionZhCn) VALUES ('Marketing', N'市场营销')
INSERT INTO ManagementFunctionMaster (description, descriptionZhCn) VALUES ('Finance', N'财务')
INSERT INTO ManagementFunctionMaster (description, descriptionZhCn) VALUES ('Human Resources', N'人力资源')
INSERT INTO ManagementFunctionMaster (description, descriptionZhCn) VALUES ('Engineering', N'工程')
INSERT INTO ManagementFunctionMaster (description, descriptionZhCn) VALUES ('Operations', N'运营')
GO
CREATE TABLE LevelMaster (
    levelSid int IDENTITY(1,1) PRIMARY KEY,
    description nvarchar(100) NOT NULL,
    descriptionZhCn nvarchar(100) NULL
)
GO
INSERT INTO LevelMaster (description, descriptionZhCn) VALUES ('Entry level', N'初级')
INSERT INTO LevelMaster (description, descriptionZhCn) VALUES ('Supervisor', N'主管')
INSERT INTO LevelMaster (description, descriptionZhCn) VALUES ('Manager', N'经理')
INSERT INTO LevelMaster (description, descriptionZhCn) VALUES ('Director', N'总监')
INSERT INTO LevelMaster (description, descriptionZhCn) VALUES ('Vice President', N'副总裁')
INSERT INTO LevelMaster (description, descriptionZhCn) VALUES ('Chief Executive', N'首席执行官')
GO
CREATE TABLE BusinessFunctionMaster (
    businessFunctionSid int IDENTITY(1,1) PRIMARY KEY,
    description nvarchar(100) NOT NULL,
    descriptionZhCn nvarchar(100) NULL
)
GO
INSERT INTO BusinessFunctionMaster (description, descriptionZhCn) VALUES ('Business to business', N'企业对企业')
INSERT INTO BusinessFunctionMaster (description, descriptionZhCn) VALUES ('Business to consumer', N'企业对消费者')
INSERT INTO BusinessFunctionMaster (description, descriptionZhCn) VALUES ('Government', N'政府')
GO
CREATE TABLE JobMatrix (
    jobMatrixSid int IDENTITY(1,1) PRIMARY KEY,
    managementFunctionSid int NOT NULL,
    levelSid int NOT NULL,
    businessFunctionSid int NOT NULL,
    industrySid int NOT NULL
)
GO
INSERT INTO JobMatrix (managementFunctionSid, levelSid, businessFunctionSid, industrySid) VALUES (1, 1, 1, 1)
INSERT INTO JobMatrix (managementFunctionSid, levelSid, businessFunctionSid, industrySid) VALUES (1, 2, 1, 1)
INSERT INTO JobMatrix (managementFunctionSid, levelSid, businessFunctionSid, industrySid) VALUES (1, 3, 1, 1)
INSERT INTO JobMatrix (managementFunctionSid, levelSid, businessFunctionSid, industrySid) VALUES (1, 4, 1, 1)
INSERT INTO JobMatrix (managementFunctionSid, levelSid, businessFunctionSid, industrySid) VALUES (1, 5, 1, 1)
INSERT INTO JobMatrix (managementFunctionSid, levelSid, businessFunctionSid, industrySid) VALUES (1, 3, 2, 1)
INSERT INTO JobMatrix (managementFunctionSid, levelSid, businessFunctionSid, industrySid) VALUES (1, 3, 2, 5)
INSERT INTO JobMatrix (managementFunctionSid, levelSid, businessFunctionSid, industrySid) VALUES (2, 3, 2, 5)
INSERT INTO JobMatrix (managementFunctionSid, levelSid, businessFunctionSid, industrySid) VALUES (3, 3, 1, 2)
INSERT INTO JobMatrix (managementFunctionSid, levelSid, businessFunctionSid, industrySid) VALUES (5, 3, 1, 1)
GO
-- Root words of the phrase searches (GRWCIndexingDBUtil.GetRootWords): a word form and its root.
CREATE TABLE RootWordsMaster (
    rootWordSid int IDENTITY(1,1) PRIMARY KEY,
    word nvarchar(100) NOT NULL,
    rootWord nvarchar(100) NOT NULL,
    lingo nvarchar(10) NOT NULL
)
GO
INSERT INTO RootWordsMaster (word, rootWord, lingo) VALUES ('managing', 'manage', 'en-us')
INSERT INTO RootWordsMaster (word, rootWord, lingo) VALUES ('managed', 'manage', 'en-us')
INSERT INTO RootWordsMaster (word, rootWord, lingo) VALUES ('manages', 'manage', 'en-us')
INSERT INTO RootWordsMaster (word, rootWord, lingo) VALUES ('leading', 'lead', 'en-us')
INSERT INTO RootWordsMaster (word, rootWord, lingo) VALUES ('led', 'lead', 'en-us')
INSERT INTO RootWordsMaster (word, rootWord, lingo) VALUES ('selling', 'sell', 'en-us')
INSERT INTO RootWordsMaster (word, rootWord, lingo) VALUES ('sold', 'sell', 'en-us')
INSERT INTO RootWordsMaster (word, rootWord, lingo) VALUES ('developing', 'develop', 'en-us')
INSERT INTO RootWordsMaster (word, rootWord, lingo) VALUES ('developed', 'develop', 'en-us')
INSERT INTO RootWordsMaster (word, rootWord, lingo) VALUES ('increased', 'increase', 'en-us')
INSERT INTO RootWordsMaster (word, rootWord, lingo) VALUES ('increasing', 'increase', 'en-us')
INSERT INTO RootWordsMaster (word, rootWord, lingo) VALUES ('reduced', 'reduce', 'en-us')
INSERT INTO RootWordsMaster (word, rootWord, lingo) VALUES ('reducing', 'reduce', 'en-us')
INSERT INTO RootWordsMaster (word, rootWord, lingo) VALUES ('teams', 'team', 'en-us')
INSERT INTO RootWordsMaster (word, rootWord, lingo) VALUES ('customers', 'customer', 'en-us')
INSERT INTO RootWordsMaster (word, rootWord, lingo) VALUES ('products', 'product', 'en-us')
GO
-- Seed rows of the phrase masters.
INSERT INTO PositionNameMaster (positionName, positionNameZhCn) VALUES ('Sales Manager', N'销售经理')
INSERT INTO PositionNameMaster (positionName, positionNameZhCn) VALUES ('Software Engineer', N'软件工程师')
INSERT INTO PositionNameMaster (positionName, positionNameZhCn) VALUES ('Accountant', N'会计')
INSERT INTO PositionNameMaster (positionName, positionNameZhCn) VALUES ('Marketing Manager', N'市场经理')
INSERT INTO PositionNameMaster (positionName, positionNameZhCn) VALUES ('Project Manager', N'项目经理')
INSERT INTO PositionNameMaster (positionName, positionNameZhCn) VALUES ('Human Resources Manager', N'人力资源经理')
GO
INSERT INTO subCategoryPersonalityStrengthsMaster (subCategoryName) VALUES ('Interpersonal')
INSERT INTO subCategoryPersonalityStrengthsMaster (subCategoryName) VALUES ('Leadership')
INSERT INTO subCategoryPersonalityStrengthsMaster (subCategoryName) VALUES ('Work style')
INSERT INTO subCategoryPositionAchievementsMaster (subCategoryName) VALUES ('Revenue growth')
INSERT INTO subCategoryPositionAchievementsMaster (subCategoryName) VALUES ('Cost reduction')
INSERT INTO subCategoryPositionAchievementsMaster (subCategoryName) VALUES ('Process improvement')
INSERT INTO subCategoryPositionResponsibilitiesMaster (subCategoryName) VALUES ('People management')
INSERT INTO subCategoryPositionResponsibilitiesMaster (subCategoryName) VALUES ('Technical')
INSERT INTO subCategoryPositionResponsibilitiesMaster (subCategoryName) VALUES ('Customers')
GO
INSERT INTO PersonalityStrengthsMaster (Strength, StrengthZhCn, subCategorySid) VALUES ('Works well in a team', N'善于团队合作', 1)
INSERT INTO PersonalityStrengthsMaster (Strength, StrengthZhCn, subCategorySid) VALUES ('Good listener', N'善于倾听', 1)
INSERT INTO PersonalityStrengthsMaster (Strength, StrengthZhCn, subCategorySid) VALUES ('Leads by example', N'以身作则', 2)
INSERT INTO PersonalityStrengthsMaster (Strength, StrengthZhCn, subCategorySid) VALUES ('Makes decisions under pressure', N'能在压力下做决定', 2)
INSERT INTO PersonalityStrengthsMaster (Strength, StrengthZhCn, subCategorySid) VALUES ('Detail oriented', N'注重细节', 3)
INSERT INTO PersonalityStrengthsMaster (Strength, StrengthZhCn, subCategorySid) VALUES ('Self motivated', N'积极主动', 3)
GO
INSERT INTO PositionResponsibilitiesMaster (positionNameSid, Description, DescriptionZhCn, subCategorySid) VALUES (1, 'Manage and coach a team of sales representatives', N'管理和辅导销售团队', 1)
INSERT INTO PositionResponsibilitiesMaster (positionNameSid, Description, DescriptionZhCn, subCategorySid) VALUES (1, 'Develop new customer accounts in the region', N'开发区域内的新客户', 3)
INSERT INTO PositionResponsibilitiesMaster (positionNameSid, Description, DescriptionZhCn, subCategorySid) VALUES (1, 'Set quarterly sales targets and forecasts', N'制定季度销售目标和预测', 1)
INSERT INTO PositionResponsibilitiesMaster (positionNameSid, Description, DescriptionZhCn, subCategorySid) VALUES (2, 'Design and develop software modules', N'设计和开发软件模块', 2)
INSERT INTO PositionResponsibilitiesMaster (positionNameSid, Description, DescriptionZhCn, subCategorySid) VALUES (2, 'Review code of the team', N'审查团队代码', 2)
INSERT INTO PositionResponsibilitiesMaster (positionNameSid, Description, DescriptionZhCn, subCategorySid) VALUES (3, 'Prepare monthly financial statements', N'编制月度财务报表', 2)
INSERT INTO PositionResponsibilitiesMaster (positionNameSid, Description, DescriptionZhCn, subCategorySid) VALUES (5, 'Manage project schedules and budgets', N'管理项目进度和预算', 1)
GO
INSERT INTO PositionAchievementsMaster (positionNameSid, Achievement, AchievementZhCn, subCategorySid) VALUES (1, 'Increased regional sales by 30 percent', N'区域销售额增长百分之三十', 1)
INSERT INTO PositionAchievementsMaster (positionNameSid, Achievement, AchievementZhCn, subCategorySid) VALUES (1, 'Won the largest customer of the company', N'赢得公司最大客户', 1)
INSERT INTO PositionAchievementsMaster (positionNameSid, Achievement, AchievementZhCn, subCategorySid) VALUES (2, 'Reduced page load time by half', N'页面加载时间减少一半', 3)
INSERT INTO PositionAchievementsMaster (positionNameSid, Achievement, AchievementZhCn, subCategorySid) VALUES (3, 'Reduced closing time of the books to three days', N'将结账时间缩短至三天', 2)
INSERT INTO PositionAchievementsMaster (positionNameSid, Achievement, AchievementZhCn, subCategorySid) VALUES (5, 'Delivered every project of the year on budget', N'全年所有项目均在预算内交付', 3)
GO
INSERT INTO WinningAttributesMaster (positionNameSid, Description, DescriptionZhCn) VALUES (1, 'Strong network of customers in the industry', N'在行业内拥有广泛的客户网络')
INSERT INTO WinningAttributesMaster (positionNameSid, Description, DescriptionZhCn) VALUES (1, 'Proven record of meeting sales targets', N'有完成销售目标的良好记录')
INSERT INTO WinningAttributesMaster (positionNameSid, Description, DescriptionZhCn) VALUES (2, 'Deep knowledge of web technologies', N'精通网络技术')
INSERT INTO WinningAttributesMaster (positionNameSid, Description, DescriptionZhCn) VALUES (5, 'Certified project management professional', N'持有项目管理专业认证')
GO
-- Procedures of the admin pages and the generated wrappers (scirecdotnet.DataClasses.Admin).
CREATE PROCEDURE spGetSubCategory @categoryname nvarchar(200)
AS
    IF @categoryname = 'Personality Strengths /Personal Character'
        SELECT subCategorySid, subCategoryName FROM subCategoryPersonalityStrengthsMaster ORDER BY subCategorySid
    ELSE IF @categoryname = 'Achievements/Objectives'
        SELECT subCategorySid, subCategoryName FROM subCategoryPositionAchievementsMaster ORDER BY subCategorySid
    ELSE
        SELECT subCategorySid, subCategoryName FROM subCategoryPositionResponsibilitiesMaster ORDER BY subCategorySid
GO
CREATE PROCEDURE getSubCategoryId @tablename nvarchar(100), @subcategoryname nvarchar(200)
AS
    IF @tablename = 'subCategoryPersonalityStrengthsMaster'
        SELECT subCategorySid FROM subCategoryPersonalityStrengthsMaster WHERE subCategoryName = @subcategoryname
    ELSE IF @tablename = 'subCategoryPositionAchievementsMaster'
        SELECT subCategorySid FROM subCategoryPositionAchievementsMaster WHERE subCategoryName = @subcategoryname
    ELSE
        SELECT subCategorySid FROM subCategoryPositionResponsibilitiesMaster WHERE subCategoryName = @subcategoryname
GO
CREATE PROCEDURE spGetSubCategoryName @categoryname nvarchar(100), @sid int
AS
    IF @categoryname = 'Achievement'
        SELECT subCategoryName FROM subCategoryPositionAchievementsMaster WHERE subCategorySid = @sid
    ELSE IF @categoryname = 'Response'
        SELECT subCategoryName FROM subCategoryPositionResponsibilitiesMaster WHERE subCategorySid = @sid
    ELSE
        SELECT subCategoryName FROM subCategoryPersonalityStrengthsMaster WHERE subCategorySid = @sid
GO
CREATE PROCEDURE spI_PersonalityStrengthsMaster @Strength nvarchar(400), @isTemp bit, @subCategorySid int, @isDisplayed bit, @isActive bit
AS
    INSERT INTO PersonalityStrengthsMaster (Strength, isTemp, subCategorySid, isDisplayed, isActive)
    VALUES (@Strength, @isTemp, @subCategorySid, @isDisplayed, @isActive)
GO
CREATE PROCEDURE spI_PositionAchievementsMaster @Achievement nvarchar(1000), @positionNameSid int, @isTemp bit, @isActive bit, @isDisplayed bit, @subCategorySid int
AS
    INSERT INTO PositionAchievementsMaster (Achievement, positionNameSid, isTemp, isActive, isDisplayed, subCategorySid)
    VALUES (@Achievement, @positionNameSid, @isTemp, @isActive, @isDisplayed, @subCategorySid)
GO
CREATE PROCEDURE spI_PositionResponsibilitiesMaster @Description nvarchar(1000), @positionNameSid int, @isTemp bit, @isActive bit, @isDisplayed bit, @subCategorySid int
AS
    INSERT INTO PositionResponsibilitiesMaster (Description, positionNameSid, isTemp, isActive, isDisplayed, subCategorySid)
    VALUES (@Description, @positionNameSid, @isTemp, @isActive, @isDisplayed, @subCategorySid)
GO
CREATE PROCEDURE spU_PersonalityStrengthsMaster @Strength nvarchar(400), @isActive bit, @isDisplayed bit, @Sid int
AS
    UPDATE PersonalityStrengthsMaster SET Strength = @Strength, isActive = @isActive, isDisplayed = @isDisplayed
    WHERE personalityStrengthSid = @Sid
GO
CREATE PROCEDURE spU_PositionAchievementsMaster @Achievement nvarchar(1000), @isActive bit, @isDisplayed bit, @Sid int, @positionNameSid int
AS
    UPDATE PositionAchievementsMaster SET Achievement = @Achievement, isActive = @isActive, isDisplayed = @isDisplayed,
        positionNameSid = ISNULL(@positionNameSid, positionNameSid)
    WHERE positionAchievementSid = @Sid
GO
CREATE PROCEDURE spU_PositionResponsibilitiesMaster @Description nvarchar(1000), @isActive bit, @isDisplayed bit, @Sid int, @positionNameSid int
AS
    UPDATE PositionResponsibilitiesMaster SET Description = @Description, isActive = @isActive, isDisplayed = @isDisplayed,
        positionNameSid = ISNULL(@positionNameSid, positionNameSid)
    WHERE positionResponsibilitySid = @Sid
GO
CREATE PROCEDURE spS_PersonalityStrengthsMaster @Sid int
AS
    SELECT personalityStrengthSid, Strength, subCategorySid, isActive, isDisplayed
    FROM PersonalityStrengthsMaster WHERE personalityStrengthSid = @Sid
GO
CREATE PROCEDURE spS_PositionAchievementsMaster @Sid int
AS
    SELECT positionAchievementSid, Achievement, positionNameSid, subCategorySid, isDisplayed, isActive
    FROM PositionAchievementsMaster WHERE positionAchievementSid = @Sid
GO
CREATE PROCEDURE spS_PositionResponsibilitiesMaster @Sid int
AS
    SELECT positionResponsibilitySid, Description, positionNameSid, subCategorySid, isDisplayed, isActive
    FROM PositionResponsibilitiesMaster WHERE positionResponsibilitySid = @Sid
GO
CREATE PROCEDURE spS_PositionNameMaster
AS
    SELECT positionName FROM PositionNameMaster ORDER BY positionNameSid
GO
CREATE PROCEDURE spGetPositionId @positionname nvarchar(200)
AS
    SELECT positionNameSid FROM PositionNameMaster WHERE positionName = @positionname
GO
CREATE PROCEDURE spJobpositionName @sid int
AS
    SELECT positionName FROM PositionNameMaster WHERE positionNameSid = @sid
GO
CREATE PROCEDURE spSearchpositionname @positionname nvarchar(200)
AS
    SELECT positionName, positionNameSid FROM PositionNameMaster
    WHERE positionName LIKE '%' + @positionname + '%' ORDER BY positionName
GO
-- Rows: responsibilities (text, position, Sid, isActive, isDisplayed), achievements (text, position,
-- Sid, isDisplayed, isActive), personality strengths (text, Sid, isActive, isDisplayed), as the pages read them.
CREATE PROCEDURE spKeywordsearch @option nvarchar(50), @keyword nvarchar(400)
AS
    IF @option = 'Responsibiltes'
        SELECT r.Description, p.positionName, r.positionResponsibilitySid AS Sid, r.isActive, r.isDisplayed
        FROM PositionResponsibilitiesMaster r JOIN PositionNameMaster p ON p.positionNameSid = r.positionNameSid
        WHERE r.Description LIKE '%' + @keyword + '%' ORDER BY r.positionResponsibilitySid
    ELSE IF @option = 'Achievement'
        SELECT a.Achievement, p.positionName, a.positionAchievementSid AS Sid, a.isDisplayed, a.isActive
        FROM PositionAchievementsMaster a JOIN PositionNameMaster p ON p.positionNameSid = a.positionNameSid
        WHERE a.Achievement LIKE '%' + @keyword + '%' ORDER BY a.positionAchievementSid
    ELSE
        SELECT Strength, personalityStrengthSid AS Sid, isActive, isDisplayed
        FROM PersonalityStrengthsMaster WHERE Strength LIKE '%' + @keyword + '%' ORDER BY personalityStrengthSid
GO
CREATE PROCEDURE spJobpositionsearch @option nvarchar(50), @jobposition nvarchar(200)
AS
    IF @option = 'Responsibiltes'
        SELECT r.Description, p.positionName, r.positionResponsibilitySid AS Sid, r.isActive, r.isDisplayed
        FROM PositionResponsibilitiesMaster r JOIN PositionNameMaster p ON p.positionNameSid = r.positionNameSid
        WHERE p.positionName = @jobposition ORDER BY r.positionResponsibilitySid
    ELSE
        SELECT a.Achievement, p.positionName, a.positionAchievementSid AS Sid, a.isDisplayed, a.isActive
        FROM PositionAchievementsMaster a JOIN PositionNameMaster p ON p.positionNameSid = a.positionNameSid
        WHERE p.positionName = @jobposition ORDER BY a.positionAchievementSid
GO
CREATE PROCEDURE spI_Candidate @firstName nvarchar(400), @lastName nvarchar(400), @middleName nvarchar(400),
    @password nvarchar(400), @emailAddress nvarchar(100), @candidateSid int OUTPUT
AS
    INSERT INTO Candidate (firstName, lastName, middleName, password, emailAddress)
    VALUES (@firstName, @lastName, @middleName, @password, @emailAddress)
    SET @candidateSid = SCOPE_IDENTITY()
GO

-- == resume ==
-- The candidate's resume: qualifications, professional certifications, compensation, references,
-- dialects, wished-for provinces, job function, builder steps, hidden employers, experience chains,
-- summaries and character attributes.
CREATE TABLE CandidateQualification (
    candidateQualificationSid int IDENTITY(1,1) PRIMARY KEY,
    candidateSid int NOT NULL,
    city nvarchar(400),
    countrySid int,
    provinceSid int,
    degreeSid int,
    gradYear smallint,
    isAuthenticate bit NOT NULL DEFAULT 0,
    major nvarchar(400),
    schoolProgName nvarchar(400),
    profCertSid int,
    attainedYearCert smallint
)
GO
CREATE TABLE ProfessionalCertification (
    professionalCertificationSid int IDENTITY(1,1) PRIMARY KEY,
    certificationName nvarchar(400) NOT NULL,
    candidateSid int,
    isCandidateEntered bit NOT NULL DEFAULT 0,
    isApproved bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE CandidateReference (
    candidateReferenceSid int IDENTITY(1,1) PRIMARY KEY,
    candidateSid int NOT NULL,
    referenceName nvarchar(400),
    relationship nvarchar(400),
    company nvarchar(400),
    position nvarchar(400),
    addressLine1 nvarchar(400),
    addressLine2 nvarchar(400),
    city nvarchar(400),
    zipcode nvarchar(50),
    referenceCountrySid int,
    referenceProvinceSid int,
    phone nvarchar(100),
    email nvarchar(200)
)
GO
CREATE TABLE CandidateCompensation (
    candidateCompensationSid int IDENTITY(1,1) PRIMARY KEY,
    candidateSid int NOT NULL UNIQUE,
    currencySid int,
    annualBaseSalary int,
    overMonths int,
    fixedBonus int,
    variableBonus int,
    bonusBasisSid int,
    fixedCashAllowance int,
    variableCashAllowance int,
    housing int,
    housingAllowance int,
    optionsSid int,
    isMedicalInsurance bit NOT NULL DEFAULT 0,
    isDentalInsurance bit NOT NULL DEFAULT 0,
    isLifeInsurance bit NOT NULL DEFAULT 0,
    isDisabilityInsurance bit NOT NULL DEFAULT 0,
    otherBenefits nvarchar(4000),
    expectSalary float
)
GO
CREATE TABLE CandidateJobFunction (
    candidateSid int NOT NULL PRIMARY KEY,
    jobFunctionSid int,
    industrySid int
)
GO
CREATE TABLE CandidateDialects (
    candidateDialectSid int IDENTITY(1,1) PRIMARY KEY,
    candidateSid int NOT NULL,
    dialect nvarchar(400) NOT NULL
)
GO
CREATE TABLE CandidateAspirationGeoMarket (
    candidateAspirationGeoMarketSid int IDENTITY(1,1) PRIMARY KEY,
    candidateSid int NOT NULL,
    provinceSid int NOT NULL,
    geoName nvarchar(400)
)
GO
CREATE TABLE AdvancedResumeStep (
    advancedResumeStepSid int IDENTITY(1,1) PRIMARY KEY,
    candidateSid int NOT NULL,
    stepTitle nvarchar(100) NOT NULL,
    completionStatus bit NOT NULL DEFAULT 0,
    profExpSid int,
    lingo nvarchar(10),
    completedDate datetime
)
GO
CREATE TABLE CandidateHiddenCompany (
    candidateHiddenCompanySid int IDENTITY(1,1) PRIMARY KEY,
    candidateSid int NOT NULL,
    companyName nvarchar(400) NOT NULL
)
GO
CREATE TABLE CandidateProExperience (
    candidateProExperienceSid int IDENTITY(1,1) PRIMARY KEY,
    candidateSid int NOT NULL,
    positionName nvarchar(400),
    positionSid int,
    JobMatrixSID int,
    Current bit NOT NULL DEFAULT 0,
    fromMonth nvarchar(10),
    fromYear nvarchar(10),
    toMonth nvarchar(10),
    toYear nvarchar(10),
    hideCompanyName bit NOT NULL DEFAULT 0,
    hiringDeptName nvarchar(400),
    hiringDeptCity nvarchar(400),
    hiringCountrySid int,
    hiringProvinceSid int,
    hiringDeptCounrty nvarchar(400),
    hiringDeptProvince nvarchar(400),
    parentCompanyName nvarchar(400),
    parentCompanyCity nvarchar(400),
    parentCoCountrySid int,
    parentCoProvinceSid int,
    parentCompanyCountry nvarchar(400),
    parentCompanyProvince nvarchar(400),
    directSupervisor nvarchar(400),
    otherdirectSupervisor nvarchar(400),
    firstLineReports nvarchar(400),
    firstLineReport2 nvarchar(400),
    firstLineReport3 nvarchar(400),
    firstLineReport4 nvarchar(400),
    firstLineReport5 nvarchar(400),
    firstLineReport6 nvarchar(400),
    firstLineReport7 nvarchar(400),
    firstLineReport8 nvarchar(400),
    firstLineReport9 nvarchar(400),
    firstLineReport10 nvarchar(400),
    totalNumberOfReports nvarchar(50),
    reasonForLeaving nvarchar(4000)
)
GO
CREATE TABLE OtherKeyRelationships (
    otherKeyRelationshipsSid int IDENTITY(1,1) PRIMARY KEY,
    CandidateProExpSid int NOT NULL,
    KeyRelationships nvarchar(400)
)
GO
CREATE TABLE ProExpFunctionalSpeciality (
    proExpFunctionalSpecialitySid int IDENTITY(1,1) PRIMARY KEY,
    candidateProExpSid int NOT NULL,
    PositionNameSid int,
    isNoneOfTheAbove bit NOT NULL DEFAULT 0
)
GO
-- Items chosen per experience (kind: R responsibility, A achievement, W winning attribute) and in
-- the candidate's summaries (kind: SR, SA, SW), each pointing at its master row.
CREATE TABLE CandidateResumeItem (
    candidateResumeItemSid int IDENTITY(1,1) PRIMARY KEY,
    candidateSid int,
    candidateProExpSid int,
    kind nvarchar(2) NOT NULL,
    itemSid int NOT NULL
)
GO
CREATE TABLE CandidateProExperienceSummary (
    candidateProExperienceSummarySid int IDENTITY(1,1) PRIMARY KEY,
    candidateSid int NOT NULL UNIQUE
)
GO
CREATE TABLE CandidatePersonality (
    candidatePersonalitySid int IDENTITY(1,1) PRIMARY KEY,
    candidateSid int NOT NULL,
    strengthSid int NOT NULL,
    rank int
)
GO
-- Points a builder step earns under a reward program keyword (none by default).
CREATE TABLE ResumeStepReward (
    resumeStepRewardSid int IDENTITY(1,1) PRIMARY KEY,
    stepTitle nvarchar(100) NOT NULL,
    rtpKeyword nvarchar(50) NOT NULL,
    points int NOT NULL
)
GO

-- == jobspec ==
-- A position's job specification (the company wizard): organisational attributes with industry and
-- location, key relationships, responsibilities, compensation; posting credits; the job matrix.
CREATE TABLE PositionCompany (
    positionCompanySid int IDENTITY(1,1) PRIMARY KEY,
    JobPositionSid int NOT NULL,
    Coverage tinyint, Environment tinyint, NumOfEmployees int, Size tinyint, Stage tinyint, Style tinyint,
    TypeOfIndustry tinyint, MarketSector tinyint
)
GO
CREATE TABLE PositionCompanyIndustry (
    positionCompanyIndustrySid int IDENTITY(1,1) PRIMARY KEY,
    PositionCompanySid int NOT NULL,
    IndustrySid int NOT NULL,
    IndustryName nvarchar(200)
)
GO
CREATE TABLE PositionCompanyGeographies (
    positionCompanyGeographiesSid int IDENTITY(1,1) PRIMARY KEY,
    PositionCompanySid int NOT NULL,
    GeogCoverageSid int NOT NULL,
    Province nvarchar(200)
)
GO
CREATE TABLE PositionOtherKeyRelationships (
    positionOtherKeyRelationshipsSid int IDENTITY(1,1) PRIMARY KEY,
    JobPositionSid int NOT NULL,
    KeyRelationships nvarchar(400)
)
GO
CREATE TABLE PositionResponsibilities (
    positionResponsibilitiesSid int IDENTITY(1,1) PRIMARY KEY,
    JobPositionSid int NOT NULL,
    ResponsibilitySid int,
    ResponsibilitySidDescription nvarchar(1000),
    PlaceInList int,
    Type nvarchar(20),
    Percentage float
)
GO
CREATE TABLE PositionBenefits (
    positionBenefitsSid int IDENTITY(1,1) PRIMARY KEY,
    JobPositionSid int NOT NULL,
    AnnualBaseSalary int, AnnualBaseSalaryTo int, CurrencyName nvarchar(50), CurrencyNameSid int, FixedBonus int,
    FixedCashAllowance int, Housing nvarchar(400), HousingAllowance int, IsDentalInsurance bit, IsDisabilityInsurance bit,
    IsLifeInsurance bit, IsMedInsurance bit, isSalaryforAdCopy bit, Notes nvarchar(2000), OptionsSid int,
    OptionStockPlan nvarchar(100), OverMonths int, usEquivalent float, VariableBonusBasisName nvarchar(100),
    VariableBonusBasisSid int, VariableBonusRate int, VariableCashAllowance int
)
GO
CREATE TABLE PositionResponsibilitySummary (
    positionResponsibilitySummarySid int IDENTITY(1,1) PRIMARY KEY,
    JobPositionSid int NOT NULL,
    ResponsibilitySid int,
    Responsibility nvarchar(1000)
)
GO
CREATE TABLE PositionFuncSpeciality (
    positionFuncSpecialitySid int IDENTITY(1,1) PRIMARY KEY,
    JobPositionSid int NOT NULL,
    Speciality nvarchar(400)
)
GO
CREATE TABLE PositionCharacter (
    positionCharacterSid int IDENTITY(1,1) PRIMARY KEY,
    JobPositionSid int NOT NULL,
    strengthSid int NOT NULL,
    strength nvarchar(400),
    placeInList int,
    Percentage decimal(9,4)
)
GO
CREATE TABLE PositionQualifications (
    positionQualificationsSid int IDENTITY(1,1) PRIMARY KEY,
    JobPositionSid int NOT NULL,
    DegreeSid int, DegreeName nvarchar(200), PrefMajor nvarchar(400), ProfessionalCertificate nvarchar(400), ProfCertSid int, Other nvarchar(2000)
)
GO
CREATE TABLE ShortJobSummary (
    shortJobSummarySid int IDENTITY(1,1) PRIMARY KEY,
    PositionId int NOT NULL,
    CompanyId int,
    CompDescription nvarchar(2000), GoalsAndRequirements nvarchar(2000), QualificationAndRequirement nvarchar(2000), OtherInfo nvarchar(2000)
)
GO
CREATE TABLE PositionWinningAttributes (
    positionWinningAttributesSid int IDENTITY(1,1) PRIMARY KEY,
    JobPositionSid int NOT NULL,
    WinningAttributesSid int,
    WinningAttributesSidDescription nvarchar(1000),
    OrderInList int,
    TypeRatingSid int,
    Percentage decimal(9,4)
)
GO
-- Languages of a candidate (CandidateSid) or of a company's position (CompanySid, JobPositionSid); slot PlaceInList 0-2.
CREATE TABLE LanguageProficiency (
    languageProficiencySid int IDENTITY(1,1) PRIMARY KEY,
    CandidateSid int NOT NULL DEFAULT 0,
    CompanySid int NOT NULL DEFAULT 0,
    JobPositionSid int NOT NULL DEFAULT 0,
    PlaceInList int NOT NULL,
    LanguageDialectSid int NOT NULL,
    WrittenCompetencySid int NOT NULL DEFAULT 0,
    SpokenCompetencySid int NOT NULL DEFAULT 0
)
GO
CREATE TABLE LanguageDialectMaster (
    languageDialectSid int IDENTITY(1,1) PRIMARY KEY,
    description nvarchar(100) NOT NULL,
    descriptionZhCn nvarchar(100) NULL
)
GO
INSERT INTO LanguageDialectMaster (description, descriptionZhCn) VALUES ('English', N'英语')
INSERT INTO LanguageDialectMaster (description, descriptionZhCn) VALUES ('Mandarin', N'普通话')
INSERT INTO LanguageDialectMaster (description, descriptionZhCn) VALUES ('Cantonese', N'粤语')
INSERT INTO LanguageDialectMaster (description, descriptionZhCn) VALUES ('French', N'法语')
INSERT INTO LanguageDialectMaster (description, descriptionZhCn) VALUES ('Japanese', N'日语')
GO
CREATE TABLE PositionFilters (
    positionFiltersSid int IDENTITY(1,1) PRIMARY KEY,
    DialectSid0Id int NOT NULL DEFAULT 0,
    DialectSid1Id int NOT NULL DEFAULT 0,
    DialectSid2Id int NOT NULL DEFAULT 0,
    GeographicalCoverageId1 int NOT NULL DEFAULT 0,
    GeographicalCoverageId2 int NOT NULL DEFAULT 0,
    GeographicalCoverageId3 int NOT NULL DEFAULT 0,
    HiringCompanySizeId int NOT NULL DEFAULT 0,
    HiringDepartmentId int NOT NULL DEFAULT 0,
    IndustryId1 int NOT NULL DEFAULT 0,
    IndustryId2 int NOT NULL DEFAULT 0,
    IndustryId3 int NOT NULL DEFAULT 0,
    IndustryTypeId int NOT NULL DEFAULT 0,
    IsDialectSid0 bit NOT NULL DEFAULT 0,
    IsDialectSid1 bit NOT NULL DEFAULT 0,
    IsDialectSid2 bit NOT NULL DEFAULT 0,
    IsGeographicalCoverage1 bit NOT NULL DEFAULT 0,
    IsGeographicalCoverage2 bit NOT NULL DEFAULT 0,
    IsGeographicalCoverage3 bit NOT NULL DEFAULT 0,
    IsHiringCompanySize bit NOT NULL DEFAULT 0,
    IsHiringDepartment bit NOT NULL DEFAULT 0,
    IsIndustry1 bit NOT NULL DEFAULT 0,
    IsIndustry2 bit NOT NULL DEFAULT 0,
    IsIndustry3 bit NOT NULL DEFAULT 0,
    IsIndustryType bit NOT NULL DEFAULT 0,
    IsLanguageSid0 bit NOT NULL DEFAULT 0,
    IsLanguageSid1 bit NOT NULL DEFAULT 0,
    IsLanguageSid2 bit NOT NULL DEFAULT 0,
    IsMarketSector bit NOT NULL DEFAULT 0,
    IsOrganizationCoverage bit NOT NULL DEFAULT 0,
    IsOrganizationEnvironment bit NOT NULL DEFAULT 0,
    IsOrganizationStage bit NOT NULL DEFAULT 0,
    IsOrganizationStyle bit NOT NULL DEFAULT 0,
    IsSalaryRange bit NOT NULL DEFAULT 0,
    JobPositionSid int NOT NULL DEFAULT 0,
    LanguageSid0Id int NOT NULL DEFAULT 0,
    LanguageSid1Id int NOT NULL DEFAULT 0,
    LanguageSid2Id int NOT NULL DEFAULT 0,
    MarketSectorId int NOT NULL DEFAULT 0,
    OrganizationCoverageId int NOT NULL DEFAULT 0,
    OrganizationEnvironmentId int NOT NULL DEFAULT 0,
    OrganizationStageId int NOT NULL DEFAULT 0,
    OrganizationStyleId int NOT NULL DEFAULT 0,
    SalaryRangeId int NOT NULL DEFAULT 0
)
GO
CREATE TABLE PositionQualificationFilters (
    positionQualificationFiltersSid int IDENTITY(1,1) PRIMARY KEY,
    PositionFiltersSid int NOT NULL,
    DegreeSid int, IsDegree bit, IsPrefMajor bit, IsProfCert bit, PrefMajor nvarchar(400), ProfCertId int
)
GO
CREATE TABLE PositionWinningAttributesFilters (
    positionWinningAttributesFiltersSid int IDENTITY(1,1) PRIMARY KEY,
    JobPositionSid int NOT NULL,
    WinningAttributesSid int NOT NULL,
    YearsOfExperience int NOT NULL DEFAULT 0
)
GO
-- Reward partners whose points a job ad shows (CandidateDBUtil.GetCandidateRTPInfo).
CREATE TABLE RewardPartner (
    rewardPartnerSid int IDENTITY(1,1) PRIMARY KEY,
    ProviderName nvarchar(100) NOT NULL,
    PointSymbol nvarchar(20),
    PrimaryColor nvarchar(20)
)
GO
-- Posting credits: Kind 1 = a purchase of PlanPurchase credits, Kind 0 = a job posted (one credit spent).
CREATE TABLE PostingStatus (
    postingStatusSid int IDENTITY(1,1) PRIMARY KEY,
    CompanySid int NOT NULL,
    JobID int, PlanPurchase int NOT NULL DEFAULT 0, UserID int, UserName nvarchar(400), JobTitle nvarchar(400),
    Kind int NOT NULL,
    PostingDate datetime
)
GO
CREATE TABLE LanguageCompetencyMaster (
    competencySid int PRIMARY KEY,
    Description nvarchar(50) NOT NULL
)
GO
INSERT INTO LanguageCompetencyMaster (competencySid, Description) VALUES (0, 'Select')
INSERT INTO LanguageCompetencyMaster (competencySid, Description) VALUES (1, 'Fair')
INSERT INTO LanguageCompetencyMaster (competencySid, Description) VALUES (2, 'Good')
GO
INSERT INTO MailMessages (MailName, MailSubject, MailMessage) VALUES ('NewJobNotice', 'New job posted', '$companyusername$ of $companyName$ posted job $JobSpecID$ "$JobSpecTitle$" on $activationDate$.')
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
-- Uploaded resumes and cover letters per candidate and resume language ("Eng", "Chin").
CREATE TABLE CandidateResumeUploadStatus (
    candidateResumeUploadStatusSid int IDENTITY(1,1) PRIMARY KEY,
    candidateSid int NOT NULL,
    jobFunctionSid int,
    isUploaded bit NOT NULL DEFAULT 0,
    language nvarchar(10) NOT NULL,
    OriginalResumeName nvarchar(400),
    OriginalCoverletterName nvarchar(400),
    LatestResumeUploadTime datetime,
    LatestCoverLtUploadTime datetime
)
GO
-- Visits of tracked pages (En.InsertInfo): registration pages and clicked links.
CREATE TABLE VisitInfo (
    visitInfoSid int IDENTITY(1,1) PRIMARY KEY,
    kind nvarchar(20) NOT NULL,
    page nvarchar(400),
    referrer nvarchar(1000),
    userAgent nvarchar(1000),
    address nvarchar(100),
    lingo nvarchar(10),
    visitDate datetime NOT NULL
)
GO
INSERT INTO MailMessages (MailName, MailSubject, MailMessage) VALUES ('Welcome', 'Welcome to BrilaBex', 'Welcome to BrilaBex!<br>Your user name: $userName$<br>Your password: $password$<br>Log in at <a href="$loginSite$">$loginSite$</a>')
INSERT INTO MailMessages (MailName, MailSubject, MailMessage) VALUES ('Welcome_zh_CN', '欢迎加入 BrilaBex', '欢迎加入 BrilaBex！<br>用户名：$userName$<br>密码：$password$<br>登录：<a href="$loginSite$">$loginSite$</a>')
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

-- Answers of applicants to a position's key selection criteria and winning-attribute questions.
CREATE TABLE KeyCriteriaQuestionAnswer (
    keyCriteriaQuestionAnswerSid int IDENTITY(1,1) PRIMARY KEY,
    CandidateSid int NOT NULL,
    PositionSid int NOT NULL,
    DegreeSid int,
    PrefMajor nvarchar(400),
    ProfCertId int,
    SalaryRangeId float,
    GeographicalCoverageId1 int,
    LanguageSid0 int,
    LanguageSid1 int,
    LanguageSid2 int
)
GO
CREATE TABLE CandidateWinningAttributesKSCAnswers (
    candidateWinningAttributesKSCAnswersSid int IDENTITY(1,1) PRIMARY KEY,
    candidateSid int NOT NULL,
    positionSid int NOT NULL,
    attributeSid int NOT NULL,
    yearsOfExperience int,
    answer bit NOT NULL
)
GO
-- Where applicants heard of a position (the questionnaire's list).
CREATE TABLE MediaSourceMaster (
    mediaSourceSid int PRIMARY KEY,
    mediaSource nvarchar(100) NOT NULL
)
GO
INSERT INTO MediaSourceMaster (mediaSourceSid, mediaSource) VALUES (0, 'Select')
INSERT INTO MediaSourceMaster (mediaSourceSid, mediaSource) VALUES (1, 'BrilaBex')
INSERT INTO MediaSourceMaster (mediaSourceSid, mediaSource) VALUES (2, 'Newspaper')
INSERT INTO MediaSourceMaster (mediaSourceSid, mediaSource) VALUES (3, 'Friend')
INSERT INTO MediaSourceMaster (mediaSourceSid, mediaSource) VALUES (4, 'Others')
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

-- == candidate2 ==
-- Job search: open positions whose name contains @positionName, located in one of the comma-separated
-- province sids @provisionIds ('' = anywhere), created on or after @since (NULL = any time).
CREATE PROCEDURE searchJob @positionName nvarchar(400), @provisionIds nvarchar(4000), @since datetime
AS
    SELECT p.positionSid, p.positionName AS PositionName, c.Name AS CompanyName, LEFT(CONVERT(nvarchar(30), p.CreationDate, 120), 10) AS jobDate,
        pr.provinceName AS ProvinceName, k.countryName AS CountryName
    FROM Position p LEFT JOIN Company c ON c.companySid = p.CompanySid
        LEFT JOIN PositionCompany pc ON pc.JobPositionSid = p.positionSid
        LEFT JOIN PositionCompanyGeographies g ON g.PositionCompanySid = pc.positionCompanySid
        LEFT JOIN CityMaster ci ON ci.citySid = g.GeogCoverageSid
        LEFT JOIN ProvinceMaster pr ON pr.provinceSid = ci.provinceSid
        LEFT JOIN CountryMaster k ON k.countrySid = ci.countrySid
    WHERE ISNULL(p.Status, 'Not Posted') NOT IN ('Not Posted', 'Closed')
        AND p.positionName LIKE '%' + ISNULL(@positionName, '') + '%'
        AND (ISNULL(@provisionIds, '') = '' OR ',' + @provisionIds + ',' LIKE '%,' + CAST(pr.provinceSid AS nvarchar(10)) + ',%')
        AND (@since IS NULL OR p.CreationDate >= @since)
    ORDER BY p.positionSid DESC
GO
-- Applied jobs: DateApplied, JobPositionSid, positionName, Status, Reward, CompanyName, CompanySid, and a
-- company-name prefix ('' or the blind-ad text) that the control puts in front of column 5.
CREATE PROCEDURE pr_GetCandidateAppliedJobHistory @CandidateSid int, @rtpName nvarchar(100)
AS
    SELECT a.DateApplied, a.JobPositionSid, p.positionName, ISNULL(p.Status, 'Not Posted') AS Status, ISNULL(p.Reward, 0) AS Reward,
        CASE WHEN p.isBlindAdName = 1 THEN '' ELSE c.Name END AS CompanyName, p.CompanySid, CASE WHEN p.isBlindAdName = 1 THEN 'Confidential' ELSE '' END AS Prefix
    FROM Applicants a JOIN Position p ON p.positionSid = a.JobPositionSid LEFT JOIN Company c ON c.companySid = p.CompanySid
    WHERE a.CandidateSid = @CandidateSid
    ORDER BY a.DateApplied DESC
GO
-- Sample-CV requests (InfoCollection pages): a lead with industry and function; language 'E' or 'S', campaign param.
CREATE TABLE PreCandidate (
    preCandidateSid int IDENTITY(1,1) PRIMARY KEY,
    firstName nvarchar(100), middleName nvarchar(100), lastName nvarchar(100),
    emailAddress nvarchar(200) NOT NULL,
    industrySid int, functionSid int,
    requestLanguage nvarchar(1), campaign nvarchar(100),
    createdDate datetime NOT NULL DEFAULT GETDATE()
)
GO
-- Rewards: the reward partner Octopus (sid 1, as GeneralUtil.GetRTPSid), rewards earned by candidates on
-- jobs (redeemed once), and partner membership credentials.
INSERT INTO RewardPartner (ProviderName, PointSymbol, PrimaryColor) VALUES ('Octopus', 'pts', '#F08000')
-- == openjobs ==
CREATE TABLE OpenJobDetails (
    openJobDetailsSid int IDENTITY(1,1) PRIMARY KEY,
    JobPositionSid int NOT NULL,
    CandidateSid int NOT NULL,
    IsSelected bit NOT NULL DEFAULT 0,
    IsShortListed bit NOT NULL DEFAULT 0,
    IsApplicant bit NOT NULL DEFAULT 0,
    IsHired bit NOT NULL DEFAULT 0,
    IsRetained int NOT NULL DEFAULT 0,
    InvitationStatus nvarchar(50),
    Weighting float,
    Salary int NOT NULL DEFAULT 0,
    StartDate datetime,
    HiredDate datetime,
    CloseCharge int NOT NULL DEFAULT 0,
    RetentionCharge int NOT NULL DEFAULT 0,
    RetentionDate datetime,
    NotRetentionReason nvarchar(4000)
)
GO
CREATE TABLE PositionSearchType (
    positionSearchTypeSid int IDENTITY(1,1) PRIMARY KEY,
    JobPositionSid int NOT NULL,
    Description nvarchar(100) NOT NULL,
    MatchValue smallint NOT NULL
)
GO
CREATE TABLE PositionSearchRating (
    positionSearchRatingSid int IDENTITY(1,1) PRIMARY KEY,
    JobPositionSid int NOT NULL,
    TypeDescription nvarchar(100) NOT NULL,
    OrderInList smallint NOT NULL,
    RespWeightage int NOT NULL
)
GO
INSERT INTO Configuration (ConfigKey, ConfigValue) VALUES ('Job Spec Percent', '70')
GO
INSERT INTO MailMessages (MailName, MailSubject, MailMessage) VALUES ('Invitation Mail', 'An invitation from $companyName$: $JobSpecTitle$', 'Dear candidate,<br>$companyName$ invites you to apply for the job "$JobSpecTitle$".<br>See the job: <a href="$positionLink$">$positionLink$</a><br>The invitation is open for $expiration48hours$ hours.')
GO
INSERT INTO MailMessages (MailName, MailSubject, MailMessage) VALUES ('Invitation Mail_zh_CN', '$companyName$ 邀请您应聘: $JobSpecTitle$', '尊敬的候选人:<br>$companyName$ 邀请您应聘职位 "$JobSpecTitle$"。<br>职位链接: <a href="$positionLink$">$positionLink$</a><br>邀请有效期 $expiration48hours$ 小时。')
GO
INSERT INTO MailMessages (MailName, MailSubject, MailMessage) VALUES ('Notification Mail', '$companyName$ short-listed you: $JobSpecTitle$', 'Dear candidate,<br>$companyName$ has put your application of $ApplicationDate$ for "$JobSpecTitle$" on its short list.<br>Log in to follow it: <a href="$loginSite$">$loginSite$</a>')
GO
INSERT INTO MailMessages (MailName, MailSubject, MailMessage) VALUES ('Notification Mail_zh_CN', '$companyName$ 已将您列入候选名单: $JobSpecTitle$', '尊敬的候选人:<br>$companyName$ 已将您 $ApplicationDate$ 对职位 "$JobSpecTitle$" 的申请列入候选名单。<br>请登录查看: <a href="$loginSite$">$loginSite$</a>')
GO
-- A candidate's progress on a job (hire status, written by the open-jobs pages) and the reward it earns.
CREATE TABLE OpenJobStatus (
    openJobStatusSid int IDENTITY(1,1) PRIMARY KEY,
    CandidateSid int NOT NULL,
    JobPositionSid int NOT NULL DEFAULT 0,
    Status nvarchar(50) NULL,
    EBStatus int NOT NULL DEFAULT 0,
    StatusDate datetime,
    Reward int NOT NULL DEFAULT 0,
    IsRedeemed bit NOT NULL DEFAULT 0,
    RedeemDate datetime NULL
)
GO
CREATE TABLE MembershipCredentials (
    membershipCredentialsSid int IDENTITY(1,1) PRIMARY KEY,
    CandidateSid int NOT NULL,
    RtpName nvarchar(50) NOT NULL,
    CardNumber nvarchar(50), MembershipNumber nvarchar(50), IdentityNumber nvarchar(50), PassportNumber nvarchar(50)
)
GO
