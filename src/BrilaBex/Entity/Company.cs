/*
 * Serializable holders for a company profile, its users, its open positions, its posting credits
 * and its confirmation e-mail. Company keeps many text fields twice, a plain one and a ZhCn twin,
 * and keeps images as raw byte arrays; nothing here fills or checks either copy. All classes hold
 * values only and derive from BaseBusinessObject.
 */
using System;

namespace Brilabex.Admin.Biz.Entity;

[Serializable]
public class Company : BaseBusinessObject
{
    /// <summary>
    /// These values are meant for the int Status property at the bottom of the class. Status is a
    /// plain int, so nothing stops it from holding another number, and a new instance starts at 0,
    /// which none of these constants uses.
    /// </summary>
    public const int STATUS_NEW = 1;
    public const int STATUS_ACCEPTED = 2;
    public const int STATUS_ACTIVE = 3;
    public string Address1 { get; set; }
    public string Address1ZhCn { get; set; }
    public string Address2 { get; set; }
    public string Address2ZhCn { get; set; }
    public string Address3 { get; set; }
    public string Address3ZhCn { get; set; }
    public string BlindAdName { get; set; }
    public string BlindAdNameZhCn { get; set; }
    public string BusinessRegristration { get; set; }
    public string City { get; set; }
    public string ContactEmail { get; set; }
    public string ContactName { get; set; }
    public string ContactNameZhCn { get; set; }
    public int CountrySid { get; set; }
    /// <summary>
    /// Coverage, Environment, Size, Stage, Style, TypeOfIndustry and MarketSector are bytes, so
    /// each fits 0 to 255 and reads 0 when unset.
    /// </summary>
    public byte Coverage { get; set; }
    public DateTime Date { get; set; }
    public string Description { get; set; }
    public string DescriptionZhCn { get; set; }
    public string Division { get; set; }
    public byte Environment { get; set; }
    /// <summary>
    /// Fax and phone numbers are each split into three strings (country code, area code, number).
    /// Only the phone has an extension, held in PhoneExt.
    /// </summary>
    public string Fax1Countrycode { get; set; }
    public string Fax2Areacode { get; set; }
    public string Fax3Fax { get; set; }
    public string FirstName { get; set; }
    /// <summary>
    /// FlashImage, Logo and MiniLogo hold raw bytes and stay null when no image is set.
    /// </summary>
    public byte[] FlashImage { get; set; }
    public bool IsApplyAvator { get; set; }
    public bool IsApplyBold { get; set; }
    public bool IsApplyColor { get; set; }
    public bool IsApplyFlash { get; set; }
    public bool IsDeleted { get; set; }
    public string LastName { get; set; }
    public string LastNameZhCn { get; set; }
    public byte[] Logo { get; set; }
    public string MailLanguage { get; set; }
    public string MiddleName { get; set; }
    public string MiddleNameZhCn { get; set; }
    public byte[] MiniLogo { get; set; }
    public string MobilePhone { get; set; }
    public string Name { get; set; }
    public string NameZhCn { get; set; }
    public string Phone1Countrycode { get; set; }
    public string Phone2Areacode { get; set; }
    public string Phone3Phone { get; set; }
    public string PhoneExt { get; set; }
    public string PositionTitle { get; set; }
    public int PostingNo { get; set; }
    public int ProvinceSid { get; set; }
    public string RegNo { get; set; }
    public byte Size { get; set; }
    public byte Stage { get; set; }
    public byte Style { get; set; }
    public byte TypeOfIndustry { get; set; }
    public string Website { get; set; }
    public string ZipCode { get; set; }
    public byte MarketSector { get; set; }
    public string PaymentInfo { get; set; }
    public int Status { get; set; }
}

[Serializable]
public class CompanyUsers : BaseBusinessObject
{
    public string CompanyName { get; set; }
    public int CompanySid { get; set; }
    public string EmailAddress { get; set; }
    public string FirstName { get; set; }
    public bool IsAdmin { get; set; }
    public string LastName { get; set; }
    public string MailLanguage { get; set; }
    public string MiddleName { get; set; }
    public string Password { get; set; }
    public string UserType { get; set; }
    /// <summary>
    /// CompanyStatus is an int like Company.Status, while Deleted is a separate flag; the two are
    /// set independently.
    /// </summary>
    public int CompanyStatus { get; set; }
    public bool Deleted { get; set; }
}

[Serializable]
public class CompanyOpenPositions : BaseBusinessObject
{
    /// <summary>
    /// Status here is a string, unlike the int Status of Company, so the STATUS_* constants do not
    /// apply to it directly.
    /// </summary>
    public string Status { get; set; }
    public bool IsApplicantsExists { get; set; }
    public bool IsLongListExists { get; set; }
    public bool IsShortListExists { get; set; }
    public string Title { get; set; }
    public DateTime CreationDate { get; set; }
    public string Submitter { get; set; }
}

/// <summary>Posting-credit purchase and usage record of a company.</summary>
[Serializable]
public class PostingStatus : BaseBusinessObject
{
    public int CompanySid { get; set; }
    public int JobID { get; set; }
    public int PlanPurchase { get; set; }
    public int UserID { get; set; }
    public string JobTitle { get; set; }
    public string UserName { get; set; }
}

/// <summary>The confirmation e-mail a company sends to its applicants.</summary>
[Serializable]
public class ConfirmationEmail : BaseBusinessObject
{
    public int CompanySid { get; set; }
    public string Description { get; set; }
    public DateTime UpdateDate { get; set; }
    public int UserID { get; set; }
}
