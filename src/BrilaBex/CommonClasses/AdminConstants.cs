/*
 * Holds the admin area's page paths and session key names as string constants, so pages can
 * navigate and save grid state without repeating literals. Paths starting with ~ are
 * application-relative and resolve from the site root. BrowseCompany and BrowseCandidate have no
 * prefix, so they resolve against the folder of whichever page uses them.
 */
namespace BrilaBex.CommonClasses
{
    public class AdminConstants
    {
        public const string NewRegistration = "~/UI/admin/CompanyRegistration/NewRegistration.aspx";
        public const string CreateCompanyUser = "~/UI/admin/CompanyRegistration/CreateCompanyUser.aspx";
        public const string ConfirmRegistration = "~/UI/admin/CompanyRegistration/ConfirmNewRegistration.aspx";

        /// <summary>
        /// Session key under which browse-page grid state is saved. The SAVESTATE keys must stay
        /// distinct so that each grid restores only its own state.
        /// </summary>
        public const string SaveStateBrowseRewardPartner = "SAVESTATEREWARDPARTNER";

        public const string EditedItem = "~/UI/admin/ManageData/EditedItem.aspx";
        public const string EditItem = "~/UI/admin/ManageData/EditItem.aspx";
        /// <summary>
        /// JobPositionSearchResult transfers to this same page using its own literal path plus a
        /// query string, so renaming the page means changing both places.
        /// </summary>
        public const string JobPositionEdit = "~/UI/admin/ManageData/JobPositionEdit.aspx";
        public const string KeywordsearchResult = "~/UI/admin/ManageData/KeywordSearchResult.aspx";
        public const string ManageData = "~/UI/admin/ManageData/ManageData.aspx";
        public const string ManagedataSearch = "~/UI/admin/ManageData/ManageDataSearch.aspx";
        public const string ManageDataPositionSearchResult = "~/UI/admin/ManageData/JobPositionSearchResult.aspx";
        public const string ViewDataItem = "~/UI/admin/ManageData/ViewDataItem.aspx";



        public const string AddNewEntry = "~/UI/admin/newdata/AddNewEntry.aspx";
        public const string AddNewEntry2 = "~/UI/admin/newdata/AddNewEntry2.aspx";
        public const string ConfirmAndSubmit = "~/UI/admin/newdata/ConfirmandSubmit.aspx";
        public const string ConfirmAndSubmit2 = "~/UI/admin/newdata/ConfirmandSubmit2.aspx";
        public const string JobPositionSearch = "~/UI/admin/newdata/JobPositionSearch.aspx";
        /// <summary>
        /// JobPositionSearch transfers to this same page with its own literal, so keep the two in
        /// step.
        /// </summary>
        public const string NewEntryPositionSearchResult = "~/UI/admin/newdata/PositionSearchResults.aspx";



        public const string SelectCategory = "~/UI/admin/SelectCategory.aspx";
        public const string AdminHomePage = "~/UI/admin/AdminHomePage.aspx";
        

        public const string BrowseCompany = "BrowseCompany.aspx";
        public const string BrowseCandidate = "BrowseCandidate.aspx";
        public const string SaveStateBrowseCandidate = "SAVESTATECANDIDATE";
        public const string SaveStateBrowseDeletedCandidate = "SAVESTATEDELETEDCANDIDATE";
        public const string SaveStateBrowseCompany = "SAVESTATECOMPANY";
    }
}
