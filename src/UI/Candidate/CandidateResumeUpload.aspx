<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.CandidateResumeUpload" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="sdl" Namespace="scirecdotnet.Web.DropDownLists" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="HideCandidateResume" Src="~/UserControls/Common/HideCandidateResume.ascx" %>
<%@ Register TagPrefix="uc" TagName="Language" Src="~/UI/UserControls/Language.ascx" %>
<%@ Register TagPrefix="uc" TagName="QualificationEducation" Src="~/UI/UserControls/QualificationEducation.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title>
<script type="text/javascript">function sourceChangeFunc() {}</script></head>
<body>
<form id="Form1" runat="server" enctype="multipart/form-data">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server"><asp:Localize runat="server" Text="<%$ Resources:L1 %>" /></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Panel ID="pnlHidden" runat="server" Visible="false"><asp:Localize runat="server" Text="<%$ Resources:L30 %>" /></asp:Panel>
<asp:Panel ID="pnlPrepare" runat="server"><asp:Localize runat="server" Text="<%$ Resources:L31 %>" /></asp:Panel>
<p><asp:Localize runat="server" Text="<%$ Resources:L32 %>" /> <asp:HyperLink ID="lnkLogin" runat="server" Text="<%$ Resources:L33 %>" /></p>
<asp:ValidationSummary ID="ValidationSummary2" runat="server" />
<asp:Label ID="lblException" runat="server" ForeColor="Red" />
<asp:PlaceHolder ID="plhRewardTxt" runat="server" />
<input type="hidden" id="canAchievements" runat="server" />
<input type="hidden" id="canWinningAttributes" runat="server" />
<input type="hidden" id="canResponsibilities" runat="server" />
<input type="hidden" id="hdRank" runat="server" />
<table>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:L2 %>" /></td><td><asp:TextBox ID="txtFirstMidName" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtFirstMidName" ErrorMessage="Please enter your first name" Display="None" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:L3 %>" /></td><td><asp:TextBox ID="txtLastName" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtLastName" ErrorMessage="Please enter your last name" Display="None" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:L4 %>" /></td><td><asp:TextBox ID="txtFirstNameChin" runat="server" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:L5 %>" /></td><td><asp:TextBox ID="txtLastNameChin" runat="server" />
  <asp:CustomValidator ID="CustomValidatorName" runat="server" ErrorMessage="Names may contain letters, spaces and . ' - only" Display="None" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:L6 %>" /></td><td><asp:TextBox ID="txtBirthmonth" runat="server" MaxLength="2" Columns="2" /> <asp:TextBox ID="txtBirthday" runat="server" MaxLength="2" Columns="2" /> <asp:TextBox ID="txtBirthyear" runat="server" MaxLength="4" Columns="4" />
  <asp:CustomValidator ID="ValidatorMonth" runat="server" ErrorMessage="Please enter the month with two digits" Display="None" />
  <asp:CustomValidator ID="ValidatorDay" runat="server" ErrorMessage="Please enter the day with two digits" Display="None" />
  <asp:CustomValidator ID="ValidatorYear" runat="server" ErrorMessage="Please enter the year with four digits" Display="None" />
  <asp:CustomValidator ID="birthDateValidator" runat="server" ErrorMessage="Please enter a valid birth date" Display="None" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:L7 %>" /></td><td><sdl:WebDropDownList_PhoneTypeMaster ID="ddnPhoneType" runat="server" />
  +<asp:TextBox ID="txtCountryCode" runat="server" Columns="3" /> <asp:TextBox ID="txtAreaCode" runat="server" Columns="4" /> <asp:TextBox ID="txtPhoneNumber" runat="server" /> <asp:Localize runat="server" Text="<%$ Resources:L8 %>" /> <asp:TextBox ID="txtExt" runat="server" Columns="4" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtCountryCode" ErrorMessage="Please enter the country code" Display="None" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtAreaCode" ErrorMessage="Please enter the area code" Display="None" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtPhoneNumber" ErrorMessage="Please enter your phone number" Display="None" />
  <asp:CustomValidator ID="CustomValidatorPhone" runat="server" ErrorMessage="Phone numbers may contain digits only" Display="None" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:L9 %>" /></td><td><asp:TextBox ID="txtEmail" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="txtEmail" ErrorMessage="Please enter your e-mail address" Display="None" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Please enter a valid e-mail address" Display="None" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:L10 %>" /></td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="txtPassword" ErrorMessage="Please enter a password" Display="None" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:L11 %>" /></td><td><asp:TextBox ID="txtConfirmPassword" runat="server" TextMode="Password" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtConfirmPassword" ErrorMessage="Please confirm the password" Display="None" />
  <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtConfirmPassword" ControlToCompare="txtPassword" ErrorMessage="The passwords do not match" Display="None" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:L12 %>" /></td><td><asp:DropDownList ID="ddnMailLanguagelist" runat="server"><asp:ListItem Value="en-US">English</asp:ListItem><asp:ListItem Value="zh-CN">中文</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:L13 %>" /></td><td><asp:DropDownList ID="ddnJobFunction" runat="server" />
  <asp:CustomValidator ID="CustomValidator5" runat="server" ErrorMessage="Please choose a job function" Display="None" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:L14 %>" /></td><td><asp:DropDownList ID="ddnIndustryList" runat="server" />
  <asp:CustomValidator ID="Customvalidator1" runat="server" ErrorMessage="Please choose an industry" Display="None" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:L15 %>" /></td><td><asp:DropDownList ID="ddnHeardFromList" runat="server" OnSelectedIndexChanged="ddnHeardFromList_Changed">
  <asp:ListItem Value="">Select</asp:ListItem><asp:ListItem>Search Engine</asp:ListItem><asp:ListItem>Friend</asp:ListItem><asp:ListItem>Other Media</asp:ListItem><asp:ListItem>Others</asp:ListItem>
  <asp:ListItem>eassol</asp:ListItem><asp:ListItem>AsiaNet China</asp:ListItem><asp:ListItem>Dynamic Resources</asp:ListItem><asp:ListItem>asianet</asp:ListItem><asp:ListItem>dynamic</asp:ListItem></asp:DropDownList>
  <asp:Localize ID="lblWhereDidYouLearn" runat="server" Text="<%$ Resources:L16 %>" /> <input type="text" id="txtWhereDidYouLearn" runat="server" />
  <asp:CustomValidator ID="Customvalidator2" runat="server" ErrorMessage="Please say where you learned about us" Display="None" /></td></tr>
</table>
<h3><asp:Localize runat="server" Text="<%$ Resources:L17 %>" /></h3>
<table>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:L18 %>" /></td><td><asp:Localize runat="server" Text="<%$ Resources:L19 %>" /></td><td><asp:Localize runat="server" Text="<%$ Resources:L20 %>" /></td><td><asp:Localize runat="server" Text="<%$ Resources:L21 %>" /></td></tr>
<tr><td><asp:TextBox ID="txtNameOfHiringDept1" runat="server" /></td><td><asp:TextBox ID="txtJobTitle1" runat="server" /></td>
  <td><asp:TextBox ID="txtFromMonth1" runat="server" Columns="2" /> <asp:TextBox ID="txtFromYear1" runat="server" Columns="4" /></td>
  <td><asp:TextBox ID="txtToMonth1" runat="server" Columns="2" /> <asp:TextBox ID="txtToYear1" runat="server" Columns="4" /> <asp:CheckBox ID="chkCurrent" runat="server" Text="<%$ Resources:L22 %>" /></td></tr>
<tr><td><asp:TextBox ID="txtNameOfHiringDept2" runat="server" /></td><td><asp:TextBox ID="txtJobTitle2" runat="server" /></td>
  <td><asp:TextBox ID="txtFromMonth2" runat="server" Columns="2" /> <asp:TextBox ID="txtFromYear2" runat="server" Columns="4" /></td>
  <td><asp:TextBox ID="txtToMonth2" runat="server" Columns="2" /> <asp:TextBox ID="txtToYear2" runat="server" Columns="4" /></td></tr>
</table>
<asp:RegularExpressionValidator ID="Regularexpressionvalidator1" runat="server" ControlToValidate="txtFromMonth1" ValidationExpression="0?[1-9]|1[0-2]" ErrorMessage="Please enter a month 1-12" Display="None" />
<asp:RegularExpressionValidator ID="Regularexpressionvalidator4" runat="server" ControlToValidate="txtFromYear1" ValidationExpression="\d{4}" ErrorMessage="Please enter a four-digit year" Display="None" />
<asp:RegularExpressionValidator ID="Regularexpressionvalidator5" runat="server" ControlToValidate="txtToMonth1" ValidationExpression="0?[1-9]|1[0-2]" ErrorMessage="Please enter a month 1-12" Display="None" />
<asp:RegularExpressionValidator ID="Regularexpressionvalidator6" runat="server" ControlToValidate="txtToYear1" ValidationExpression="\d{4}" ErrorMessage="Please enter a four-digit year" Display="None" />
<asp:RegularExpressionValidator ID="Regularexpressionvalidator7" runat="server" ControlToValidate="txtFromMonth2" ValidationExpression="0?[1-9]|1[0-2]" ErrorMessage="Please enter a month 1-12" Display="None" />
<asp:RegularExpressionValidator ID="Regularexpressionvalidator8" runat="server" ControlToValidate="txtFromYear2" ValidationExpression="\d{4}" ErrorMessage="Please enter a four-digit year" Display="None" />
<asp:RegularExpressionValidator ID="Regularexpressionvalidator9" runat="server" ControlToValidate="txtToMonth2" ValidationExpression="0?[1-9]|1[0-2]" ErrorMessage="Please enter a month 1-12" Display="None" />
<asp:RegularExpressionValidator ID="Regularexpressionvalidator10" runat="server" ControlToValidate="txtToYear2" ValidationExpression="\d{4}" ErrorMessage="Please enter a four-digit year" Display="None" />
<asp:CustomValidator ID="ValidatortxtFromYear1" runat="server" ErrorMessage="The year may not be in the future" Display="None" />
<asp:CustomValidator ID="ValidatortxtToYear1" runat="server" ErrorMessage="The year may not be in the future" Display="None" />
<asp:CustomValidator ID="ValidatortxtFromYear2" runat="server" ErrorMessage="The year may not be in the future" Display="None" />
<asp:CustomValidator ID="ValidatortxtToYear2" runat="server" ErrorMessage="The year may not be in the future" Display="None" />
<h3><asp:Localize runat="server" Text="<%$ Resources:L23 %>" /></h3>
<uc:QualificationEducation ID="QualificationEducation1" runat="server" />
<h3><asp:Localize runat="server" Text="<%$ Resources:L24 %>" /></h3>
<uc:Language ID="language" runat="server" />
<h3><asp:Localize runat="server" Text="<%$ Resources:L25 %>" /></h3>
<p><asp:Localize runat="server" Text="<%$ Resources:L26 %>" /> <input type="file" id="resumePath" runat="server" /></p>
<p><asp:Localize runat="server" Text="<%$ Resources:L27 %>" /> <input type="file" id="resumeChinPath" runat="server" />
<asp:CustomValidator ID="resumeValidator" runat="server" ErrorMessage="Please upload your resume" Display="None" /></p>
<uc:HideCandidateResume ID="HideCandidateResume1" runat="server" />
<p><asp:CheckBox ID="chkAgreement" runat="server" Text="<%$ Resources:L28 %>" />
<asp:CustomValidator ID="CustomValidatorAgree" runat="server" ErrorMessage="Please agree to the user agreement" Display="None" /></p>
<p><asp:Button ID="btnSubmit" runat="server" Text="<%$ Resources:L29 %>" /></p>
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
