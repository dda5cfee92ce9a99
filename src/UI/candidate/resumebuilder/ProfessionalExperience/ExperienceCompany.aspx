<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.ExperienceCompany" %>
<%@ Register TagPrefix="Gensx" Namespace="Gensx.Web.UI" Assembly="Gensx.Web.UI" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<script type="text/javascript" src="/en/UI/Company/NewJob/jobspec.js"></script>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server"><asp:Localize runat="server" Text="<%$ Resources:Title %>" /></Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<Gensx:TabStrip ID="ExpJobs" runat="server" />
<Gensx:TabStrip ID="ExpTabs" runat="server" />
<asp:Image ID="imgQuestion" runat="server" />
<asp:Label ID="positionName" runat="server" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<p><asp:Localize runat="server" Text="<%$ Resources:Company %>" /> <asp:TextBox ID="txtNameOfHiringDept" runat="server" /> <asp:CheckBox ID="chkHideCompanyName" runat="server" Text="<%$ Resources:Hide %>" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator_name" runat="server" ControlToValidate="txtNameOfHiringDept" ErrorMessage="Please enter the company name" Display="None" />
<asp:CustomValidator ID="CustomValidatorName" runat="server" ControlToValidate="txtNameOfHiringDept" ErrorMessage="The company name has characters that are not allowed" Display="None" /></p>
<p><asp:Localize runat="server" Text="<%$ Resources:City %>" /> <asp:TextBox ID="txtHiringDeptCity" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtHiringDeptCity" ErrorMessage="Please enter the city" Display="None" />
<asp:CustomValidator ID="CustomValidatorCity" runat="server" ControlToValidate="txtHiringDeptCity" ErrorMessage="The city has characters that are not allowed" Display="None" />
<asp:Localize runat="server" Text="<%$ Resources:Province %>" /> <asp:TextBox ID="txtState" runat="server" />
<asp:CustomValidator ID="CustomValidatorProvince" runat="server" ControlToValidate="txtState" ErrorMessage="The province has characters that are not allowed" Display="None" />
<asp:Localize runat="server" Text="<%$ Resources:Country %>" /> <asp:TextBox ID="txtCountry" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtCountry" ErrorMessage="Please enter the country" Display="None" />
<asp:CustomValidator ID="CustomValidatorCountry" runat="server" ControlToValidate="txtCountry" ErrorMessage="The country has characters that are not allowed" Display="None" /></p>
<p><asp:Localize runat="server" Text="<%$ Resources:From %>" /> <asp:TextBox ID="txtFromMonth" runat="server" /> / <asp:TextBox ID="txtFromYear" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtFromMonth" ErrorMessage="Please enter the month you started" Display="None" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtFromYear" ErrorMessage="Please enter the year you started" Display="None" />
<asp:RangeValidator ID="RangeValidator3" runat="server" ControlToValidate="txtFromMonth" Type="Integer" MinimumValue="1" MaximumValue="12" ErrorMessage="Months are 1 to 12" Display="None" />
<asp:RegularExpressionValidator ID="Regularexpressionvalidator2" runat="server" ControlToValidate="txtFromYear" ValidationExpression="^\d{4}$" ErrorMessage="Years have four digits" Display="None" />
<asp:Localize runat="server" Text="<%$ Resources:To %>" /> <asp:TextBox ID="txtToMonth" runat="server" /> / <asp:TextBox ID="txtToYear" runat="server" />
<asp:RangeValidator ID="RangeValidator4" runat="server" ControlToValidate="txtToMonth" Type="Integer" MinimumValue="1" MaximumValue="12" ErrorMessage="Months are 1 to 12" Display="None" />
<asp:RegularExpressionValidator ID="Regularexpressionvalidator3" runat="server" ControlToValidate="txtToYear" ValidationExpression="^\d{4}$" ErrorMessage="Years have four digits" Display="None" />
<asp:Label ID="lblCurrent" runat="server" Text="<%$ Resources:Present %>" /> <asp:CheckBox ID="chkCurrent" runat="server" Text="<%$ Resources:Current %>" onclick="currentJob((this.tagName == 'INPUT' ? this : this.getElementsByTagName('input')[0]).checked)" />
<script type="text/javascript">// a current job's To is hidden and holds 01/0001, as the code fills it for a stored current job
function currentJob(c) { var m = document.getElementById('MPContainer_Template_body_txtToMonth'), y = document.getElementById('MPContainer_Template_body_txtToYear'); m.value = c ? '01' : ''; y.value = c ? '0001' : ''; m.style.display = y.style.display = c ? 'none' : ''; }</script>
<asp:CustomValidator ID="ValidatorFromToYear" runat="server" ErrorMessage="The end year is before the start year" Display="None" />
<asp:CustomValidator ID="ValidatorFromToDate" runat="server" ErrorMessage="The end is before the start" Display="None" />
<asp:CustomValidator ID="ValidatorFourDigits" runat="server" ErrorMessage="Years have four digits" Display="None" />
<asp:CustomValidator ID="ValidatorFromToMonth" runat="server" ErrorMessage="Please check the months" Display="None" />
<asp:CustomValidator ID="ValidatorFromToYearDigits" runat="server" ErrorMessage="Please check the years" Display="None" />
<asp:CustomValidator ID="ValidatorFromYearLessCurrent" runat="server" ErrorMessage="The start cannot be in the future" Display="None" /></p>
<p><asp:Localize runat="server" Text="<%$ Resources:Sup %>" /> <asp:TextBox ID="txtDirectSupervisor" runat="server" /> <asp:Localize runat="server" Text="<%$ Resources:Other %>" /> <asp:TextBox ID="txtDirectSupervisor1" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtDirectSupervisor" ErrorMessage="Please enter your direct supervisor" Display="None" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator6" runat="server" ControlToValidate="txtDirectSupervisor" Enabled="false" ErrorMessage="*" Display="None" /></p>
<p><asp:Localize runat="server" Text="<%$ Resources:First %>" /> <input type="text" id="txtFirstLine" /> <input type="button" value="<%= GetLocalResourceObject("BtnAddReport") %>" onclick="addText('txtFirstLine','lstSelectedFirstLineReports','')" />
<asp:ListBox ID="lstSelectedFirstLineReports" runat="server" ClientIDMode="Static" /> <input type="button" value="<%= GetLocalResourceObject("BtnRemove") %>" onclick="removeSelected('lstSelectedFirstLineReports')" /><input type="hidden" id="hiddenFirstLineReports" runat="server" ClientIDMode="Static" />
<asp:TextBox ID="txtFirstLineReports1" runat="server" Visible="false" /><asp:TextBox ID="txtFirstLineReports2" runat="server" Visible="false" /><asp:TextBox ID="txtFirstLineReports3" runat="server" Visible="false" /><asp:TextBox ID="txtFirstLineReports4" runat="server" Visible="false" /><asp:TextBox ID="txtFirstLineReports5" runat="server" Visible="false" /><asp:TextBox ID="txtFirstLineReports6" runat="server" Visible="false" /><asp:TextBox ID="txtFirstLineReports7" runat="server" Visible="false" /><asp:TextBox ID="txtFirstLineReports8" runat="server" Visible="false" /><asp:TextBox ID="txtFirstLineReports9" runat="server" Visible="false" /><asp:TextBox ID="txtFirstLineReports10" runat="server" Visible="false" /></p>
<p><asp:Localize runat="server" Text="<%$ Resources:Total %>" /> <asp:TextBox ID="txtTotalNoOfReports" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtTotalNoOfReports" ValidationExpression="^\d*$" ErrorMessage="Please enter a number" Display="None" /></p>
<p><asp:Localize runat="server" Text="<%$ Resources:Key %>" /> <input type="text" id="txtKeyRelationship" /> <input type="button" value="<%= GetLocalResourceObject("BtnAddKey") %>" onclick="addText('txtKeyRelationship','lstSelectedOtherKeyRelationships','')" />
<asp:ListBox ID="lstSelectedOtherKeyRelationships" runat="server" ClientIDMode="Static" /> <input type="button" value="<%= GetLocalResourceObject("BtnRemove") %>" onclick="removeSelected('lstSelectedOtherKeyRelationships')" /><input type="hidden" id="hiddenOtherKeyRelationships" runat="server" ClientIDMode="Static" /><input type="hidden" id="hiddenTemp" runat="server" /></p>
<asp:PlaceHolder ID="plhRewardTxt" runat="server" />
<asp:Button ID="btnNext" runat="server" Text="<%$ Resources:Next %>" OnClientClick="joinList('lstSelectedFirstLineReports','hiddenFirstLineReports','*');joinList('lstSelectedOtherKeyRelationships','hiddenOtherKeyRelationships','*');" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
