/*
 * Drives the site's admin and lookup pages end to end through Browser, which fetches pages and
 * posts their forms back, then checks both the returned HTML and the rows that site.Scalar reads
 * from the database. Admin() inserts a fresh candidate and signs a browser in with it, and
 * NewEntry walks the category and subcategory pickers so that a test starts on the entry form. The
 * grid tests insert eleven rows, run a search and use NextPage to follow a postback of the grid
 * and check the statuses shown there. The class belongs to the "site" collection, so xUnit never
 * runs its tests in parallel with those of CampaignTests and Candidate2Tests, which share that
 * collection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace BrilaBex.Tests
{
    [Collection("site")]
    public class AdminTests
    {
        readonly Site site;
        public AdminTests(Site site) { this.site = site; }

        /// <summary>A signed-in visitor (the admin pages ask for any login): a candidate signs in.</summary>
        Browser Admin()
        {
            var b = new Browser(site);
            // Eight hex digits of a new Guid make the address unique for each call, so every admin
            // sign-in uses a candidate of its own.
            string email = "admin" + System.Guid.NewGuid().ToString("N").Substring(0, 8) + "@c.example";
            site.Scalar("INSERT INTO Candidate (emailAddress, password, status) VALUES (@p0, 'secret1', 1)", email);
            var page = b.Get("/en/UI/candidate/CandidateLoginForm.aspx");
            // Reads whatever the rendered input name puts before txtLoginEmail, so the posted keys
            // match the page's control names without hard-coding the prefix.
            string prefix = Regex.Match(page.Html, "name=\"([^\"]*)txtLoginEmail\"").Groups[1].Value;
            // btnLogin is an image button, so a click is posted as its .x and .y coordinates, here
            // 5 and 5.
            b.Post(page, new Dictionary<string, string> { [prefix + "txtLoginEmail"] = email, [prefix + "txtPassword"] = "secret1",
                [prefix + "btnLogin.x"] = "5", [prefix + "btnLogin.y"] = "5" });
            return b;
        }

        Page NewEntry(Browser b, string category, string subCategory)
        {
            var page = b.Get("/en/UI/admin/newdata/SelectCategory.aspx");
            // Posting the category with the drop-down named as the postback source lets the page
            // fill the subcategory list, which Submit then sets before it clicks btnNext.
            page = b.Post(page, new Dictionary<string, string> { ["MPContainer$Template$body$cmbCategory"] = category }, "MPContainer$Template$body$cmbCategory");
            return b.Submit(page, "btnNext", "cmbSubcategory", subCategory);
        }

        [Fact]
        public void RegisterCompanyListsProvincesOfTheCountryThenStoresTheCompanyAndTheUserOfStep2()
        {
            var b = new Browser(site);
            // Company registration needs no sign-in, so a plain Browser is used.
            var page = b.Get("/en/UI/admin/CompanyRegistration/NewRegistration.aspx");
            Assert.Contains(">China</option>", page.Html);
            // Choosing country 1 posts back and refills the province list with that country's
            // entries, Shanghai among them with value 2.
            page = b.Post(page, new Dictionary<string, string> { ["MPContainer$Template$body$cmbCountry"] = "1" }, "MPContainer$Template$body$cmbCountry");
            Assert.Contains("value=\"2\">Shanghai</option>", page.Html);
            page = b.Submit(page, "btnNext", "txtCompanyname", "Acme Trading", "txtAddress", "1 Nanjing Road", "txtCity", "Shanghai", "txtZip", "200000",
                "txtPh1", "86", "txtPh2", "21", "txtPh3", "5550100", "cmbStates", "2");
            Assert.Contains("Acme Trading", page.Html);
            Assert.Contains("Shanghai, China 200000", page.Html);
            // This first try leaves out txtEmail, and the check after it shows that no company is
            // stored until step 2 succeeds.
            page = b.Submit(page, "btnCreate", "txtFName", "Ann", "txtLname", "Lee", "txtPassword", "secret1", "txtConfirmpass", "secret1");
            Assert.Equal(0, site.Scalar("SELECT COUNT(*) FROM Company WHERE Name = 'Acme Trading'"));
            b.Submit(page, "btnCreate", "txtFName", "Ann", "txtLname", "Lee", "txtEmail", "ann@acmetrading.example", "txtPassword", "secret1", "txtConfirmpass", "secret1");
            // The join proves that the stored user is linked to the company created in step 1.
            Assert.Equal("Shanghai", site.Scalar("SELECT c.City FROM Company c JOIN CompanyUsers u ON u.CompanySid = c.companySid WHERE u.EmailAddress = 'ann@acmetrading.example'"));
            var employer = new Browser(site);
            // A new browser signs in as the employer and must land on ManageCompany, which shows
            // that the password from step 2 was stored.
            Assert.EndsWith("/UI/Company/ManageCompany.aspx", employer.Submit(employer.Get("/en/UI/Company/EmployersLogin.aspx"), "btnEmployerLogin", "txtEmail", "ann@acmetrading.example", "txtPassword", "secret1").Url.AbsolutePath);
        }

        [Fact]
        public void ListsAreInChineseWhenTheLanguageIsChinese()
        {
            // The lingo query value alone switches the country list and its prompt to Chinese.
            var page = new Browser(site).Get("/en/UI/admin/CompanyRegistration/NewRegistration.aspx?lingo=zh-CN");
            Assert.Contains(">中国</option>", page.Html);
            Assert.Contains(">-- 请选择 --</option>", page.Html);
        }

        [Fact]
        public void AddPersonalityStrengthStoresItInItsSubCategory()
        {
            var b = Admin();
            var page = b.Submit(NewEntry(b, "Personality Strengths /Personal Character", "Leadership"), "btnSubmit", "txtEntry", "Keeps calm in a crisis");
            page = b.Submit(page, "btnConfirmSubmit");
            Assert.Contains("The entry has been stored", page.Html);
            Assert.Equal("Leadership", site.Scalar("SELECT s.subCategoryName FROM PersonalityStrengthsMaster p JOIN subCategoryPersonalityStrengthsMaster s " +
                "ON s.subCategorySid = p.subCategorySid WHERE p.Strength = 'Keeps calm in a crisis' AND p.isActive = 1"));
            string sid = site.Scalar("SELECT personalityStrengthSid FROM PersonalityStrengthsMaster WHERE Strength = 'Keeps calm in a crisis'").ToString();
            string log = System.IO.Path.Combine(site.Data, "mono.log");
            // Counts the ThreadAbortException lines in the site's mono.log before the edit, so the
            // check after it accepts lines left by earlier tests and fails only on new ones.
            int errors = Regex.Matches(System.IO.File.ReadAllText(log), "ThreadAbortException").Count;
            page = b.Submit(b.Get("/en/UI/admin/ManageData/EditItem.aspx?option=personality&sid=" + sid), "btnProcess2", "txtEntry2", "Keeps calm in any crisis");
            Assert.Contains("Entry updated", page.Html);
            Assert.Equal(errors, Regex.Matches(System.IO.File.ReadAllText(log), "ThreadAbortException").Count);
        }

        [Fact]
        public void AddAchievementOfAJobPositionStoresItForThatPosition()
        {
            var b = Admin();
            // The partial text accou is enough for the position search to find Accountant.
            var page = b.Submit(NewEntry(b, "Achievements/Objectives", "Cost reduction"), "btnSearch", "txtJobposition", "accou");
            page = b.Submit(page, "btnSelect", "rbtSearchresult", "Accountant");
            page = b.Submit(page, "btnSubmit", "txtEntry", "Cut audit fees by a fifth");
            Assert.Contains("The entry has been stored", b.Submit(page, "btnConfirm").Html);
            Assert.Equal("Accountant", site.Scalar("SELECT p.positionName FROM PositionAchievementsMaster a JOIN PositionNameMaster p " +
                "ON p.positionNameSid = a.positionNameSid WHERE a.Achievement = 'Cut audit fees by a fifth'"));
        }

        [Fact]
        public void KeywordSearchQuickUpdateSetsTheFlagsOfTheRow()
        {
            var b = Admin();
            var page = b.Submit(b.Get("/en/UI/admin/ManageData/ManageDataSearch.aspx?option=achivement"), "btnKeysearch", "txtKeysearch", "largest customer");
            Assert.Contains("Won the largest customer of the company", page.Html);
            // Posting these grid row fields, with status Suspended and Process, performs the quick
            // update; the check after it needs isActive plus isDisplayed to be 0, so both flags
            // must be cleared.
            var fields = new Dictionary<string, string> { ["MPContainer$Template$body$dgAchievement$ctl02$ctl00"] = null,
                ["MPContainer$Template$body$dgAchievement$ctl02$ctl01"] = "Suspended", ["MPContainer$Template$body$dgAchievement$ctl02$ctl04"] = "Process" };
            b.Post(page, fields);
            Assert.Equal(0L, System.Convert.ToInt64(site.Scalar("SELECT isActive + isDisplayed FROM PositionAchievementsMaster WHERE Achievement LIKE 'Won the largest%'")));
            // Inserts eleven rows: i < 11 makes rows 1 to 10 active and row 11 inactive, and that
            // row is the one NextPage then expects to see as Suspended.
            for (int i = 1; i <= 11; i++)
                site.Scalar("INSERT INTO PositionAchievementsMaster (positionNameSid, Achievement, isActive) VALUES (1, @p0, @p1)", "Paged achievement " + i, i < 11);
            page = b.Submit(b.Get("/en/UI/admin/ManageData/ManageDataSearch.aspx?option=achivement"), "btnKeysearch", "txtKeysearch", "Paged achievement");
            Assert.Contains("Paged achievement 11", NextPage(b, page, "dgAchievement").Html);
        }

        /// <summary>The second page of a result grid: its rows show their own status (the last entry of 11 is suspended).</summary>
        Page NextPage(Browser b, Page page, string grid)
        {
            // Posts the first __doPostBack target whose id starts with the grid's full name, read
            // between the HTML-encoded quotes, and sends no other fields.
            page = b.Post(page, new Dictionary<string, string>(), Regex.Match(page.Html, "__doPostBack\\(&#39;(MPContainer\\$Template\\$body\\$" + grid + "[^&]*)&#39;").Groups[1].Value);
            // The page passes only if some row shows Suspended and no row shows Active.
            Assert.Contains("selected=\"selected\" value=\"Suspended\"", page.Html);
            Assert.DoesNotContain("selected=\"selected\" value=\"Active\"", page.Html);
            return page;
        }

        [Fact]
        public void JobPositionSearchListsEntriesThatCanBeViewedAndEdited()
        {
            var b = Admin();
            var page = b.Submit(b.Get("/en/UI/admin/ManageData/ManageDataSearch.aspx?option=responsibilty"), "btnJobsearch", "txtJobposearch", "Software");
            page = b.Submit(page, "btnSelect", "rbtSearchresult", "Software Engineer");
            Assert.Contains("Review code of the team", page.Html);
            string sid = site.Scalar("SELECT positionResponsibilitySid FROM PositionResponsibilitiesMaster WHERE Description = 'Review code of the team'").ToString();
            page = b.Get("/en/UI/admin/ManageData/ViewDataItem.aspx?option=Respose&sid=" + sid);
            Assert.Contains("Software Engineer", page.Html);
            Assert.Contains("Technical", page.Html);
            // The edit form is posted with the position chosen again alongside the new text.
            page = b.Submit(b.Get("/en/UI/admin/ManageData/EditItem.aspx?option=Respose&sid=" + sid), "btnProcess", "txtEntry", "Review all code of the team",
                "cmbJobposition", "Software Engineer");
            Assert.Contains("Entry updated", page.Html);
            Assert.Equal("Review all code of the team", site.Scalar("SELECT Description FROM PositionResponsibilitiesMaster WHERE positionResponsibilitySid = " + sid));
            site.Scalar("INSERT INTO PositionNameMaster (positionName) VALUES ('Paging Clerk')");
            // INSERT ... SELECT takes the new position's sid from PositionNameMaster, so the rows
            // attach to Paging Clerk without reading its id first; rows 1 to 10 are active and row
            // 11 is not.
            for (int i = 1; i <= 11; i++)
                site.Scalar("INSERT INTO PositionResponsibilitiesMaster (positionNameSid, Description, isActive) SELECT positionNameSid, @p0, @p1 FROM PositionNameMaster WHERE positionName = 'Paging Clerk'", "File record " + i, i < 11);
            // Searching by position name lists that position's responsibilities in
            // dgResponsibility.
            page = b.Submit(b.Get("/en/UI/admin/ManageData/JobPositionEdit.aspx?option=Respose"), "btnKeysearch", "txtJobposition", "Paging Clerk");
            Assert.Contains("File record 11", NextPage(b, page, "dgResponsibility").Html);
        }

        [Fact]
        public void SuggestPhrasesListsMatchesByRootWordAndNoiseOnlyQueryShowsTheErrorPanel()
        {
            var b = Admin();
            var page = b.Get("/en/UI/Common/PopupCommonFreeForm.aspx?RespFlag=1&FromString=managing+projects0000x");
            // The query "managing projects" must find an entry worded "Manage project", so
            // matching goes by the root of each word rather than its exact form.
            Assert.Contains(">Manage project schedules and budgets</option>", page.Html);
            Assert.Contains(">Works well in a team</option>", b.Get("/en/UI/Common/PopupCommonFreeForm.aspx?RespFlag=4&FromString=team").Html);
            // A query made only of the words the, and and of leaves nothing to match, so the error
            // panel shows and no list is rendered.
            page = b.Get("/en/UI/Common/PopupCommonFreeForm.aspx?RespFlag=2&FromString=the+and+of");
            Assert.Contains("cannot accurately find a result", page.Html);
            Assert.DoesNotContain("<select", page.Html);
        }

        [Fact]
        public void SuggestMatrixCombinationListsMatchesAndPages()
        {
            // This page is used without signing in.
            var b = new Browser(site);
            var page = b.Submit(b.Get("/en/UI/Common/SuggestMatrixCombination.aspx"), "btnSearch", "txtJobFunction", "Sales", "txtIndustry", "Information");
            Assert.Contains("Entry level", page.Html);
            // Vice President is missing from the first page and appears only after the
            // existingRelationship postback.
            Assert.DoesNotContain("Vice President", page.Html);
            page = b.Post(page, new Dictionary<string, string>(), Regex.Match(page.Html, "__doPostBack\\(&#39;(existingRelationship[^&]*)&#39;").Groups[1].Value);
            Assert.Contains("Vice President", page.Html);
            // Terms that match nothing give the no-match message.
            page = b.Submit(page, "btnSearch", "txtJobFunction", "Plumbing", "txtIndustry", "Space");
            Assert.Contains("No stored combination matches", page.Html);
        }
    }
}
