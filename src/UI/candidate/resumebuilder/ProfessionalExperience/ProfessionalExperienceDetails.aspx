<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.ProfessionalExperienceDetails" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="sdl" Namespace="scirecdotnet.Web.DropDownLists" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">Job details</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Image ID="imgQuestion" runat="server" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<p>Job title: <asp:Label ID="lblJobTitle" runat="server" /> <asp:RadioButtonList ID="rbtJobTitle" runat="server" /></p>
<p>From (month MM / year YYYY): <asp:TextBox ID="txtFromMonth" runat="server" /> / <asp:TextBox ID="txtFromYear" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtFromMonth" ErrorMessage="*" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtFromYear" ErrorMessage="*" />
<asp:RangeValidator ID="RangeValidator3" runat="server" ControlToValidate="txtFromMonth" ErrorMessage="*" MinimumValue="1" MaximumValue="12" Type="Integer" />
To (month MM / year YYYY): <asp:TextBox ID="txtToMonth" runat="server" /> / <asp:TextBox ID="txtToYear" runat="server" />
<asp:RangeValidator ID="RangeValidator4" runat="server" ControlToValidate="txtToMonth" ErrorMessage="*" MinimumValue="1" MaximumValue="12" Type="Integer" />
<asp:CustomValidator ID="ValidatorFromToYear" runat="server" ErrorMessage="*" />
<asp:CustomValidator ID="ValidatorFromToDate" runat="server" ErrorMessage="*" />
<asp:CustomValidator ID="ValidatorFourDigits" runat="server" ErrorMessage="*" />
<asp:CustomValidator ID="ValidatorFromToMonth" runat="server" ErrorMessage="*" />
<asp:CustomValidator ID="ValidatorFromToYearDigits" runat="server" ErrorMessage="*" />
<asp:CustomValidator ID="ValidatorFromYearLessCurrent" runat="server" ErrorMessage="*" /></p>
<p>Company (hiring department): <asp:TextBox ID="txtNameOfHiringDept" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtNameOfHiringDept" ErrorMessage="Please enter the company name" />
City: <asp:TextBox ID="txtHiringDeptCity" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtHiringDeptCity" ErrorMessage="*" />
Country: <sdl:WebDropDownList_CountryMaster ID="cmbCountry" runat="server" /> Province: <sdl:WebDropDownList_ProvinceMaster ID="cmbState" runat="server" /></p>
<p>Parent company: <asp:TextBox ID="txtParentcompany" runat="server" /> City: <asp:TextBox ID="txtParentcompanycity" runat="server" />
Country: <sdl:WebDropDownList_CountryMaster ID="cmbParentCompanyCountry" runat="server" /> Province: <sdl:WebDropDownList_ProvinceMaster ID="cmbParentCompanyState" runat="server" /></p>
<p>Direct supervisor: <asp:TextBox ID="txtDirectSupervisor" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtDirectSupervisor" ErrorMessage="*" /></p>
<p>First-line reports: <asp:TextBox ID="txtFirstLineReports1" runat="server" /> <asp:TextBox ID="txtFirstLineReports2" runat="server" /> <asp:TextBox ID="txtFirstLineReports3" runat="server" /> <asp:TextBox ID="txtFirstLineReports4" runat="server" /> <asp:TextBox ID="txtFirstLineReports5" runat="server" />
<asp:TextBox ID="txtFirstLineReports6" runat="server" /> <asp:TextBox ID="txtFirstLineReports7" runat="server" /> <asp:TextBox ID="txtFirstLineReports8" runat="server" /> <asp:TextBox ID="txtFirstLineReports9" runat="server" /> <asp:TextBox ID="txtFirstLineReports10" runat="server" /></p>
<p>Total number of reports: <asp:TextBox ID="txtTotalNoOfReports" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtTotalNoOfReports" ValidationExpression="^\d*$" ErrorMessage="*" /></p>
<asp:Button ID="btnBack" runat="server" Text="Back" />
<asp:Button ID="btnNext" runat="server" Text="Next" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
