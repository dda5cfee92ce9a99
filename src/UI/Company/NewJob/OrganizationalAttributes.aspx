<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.OrganizationalAttributes" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="slb" Namespace="scirecdotnet.Web.ListBoxes" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyNav" Src="~/UI/Templates/CompanyNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<script type="text/javascript" src="/en/UI/Company/NewJob/jobspec.js"></script>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Organizational Attributes
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"><uc:CompanyNav ID="CompanyNav1" runat="server" /></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
Number of employees in the unit: <asp:TextBox ID="txtUnitSize" runat="server" />
Selected provinces, in order of priority: <asp:ListBox ID="lstPrioritize" runat="server" ClientIDMode="Static" />
<asp:Button ID="btnBack" runat="server" Text="Back" />
<asp:Button ID="btnNext_org" runat="server" Text="Next org" />
<asp:RegularExpressionValidator ID="regExpTotEmp" runat="server" ControlToValidate="txtUnitSize" ErrorMessage="*" ValidationExpression="\d*" />
Company size: <asp:DropDownList ID="rdoListComSize" runat="server"><asp:ListItem Value="0">--</asp:ListItem><asp:ListItem Value="1">1-50</asp:ListItem><asp:ListItem Value="2">51-200</asp:ListItem><asp:ListItem Value="3">201-1000</asp:ListItem><asp:ListItem Value="4">1001-5000</asp:ListItem><asp:ListItem Value="5">5000+</asp:ListItem></asp:DropDownList>
Environment of the organisation: <asp:DropDownList ID="rdoListOrganizEnviron" runat="server"><asp:ListItem Value="0">--</asp:ListItem><asp:ListItem Value="1">Entrepreneurial</asp:ListItem><asp:ListItem Value="2">Corporate</asp:ListItem><asp:ListItem Value="3">Public sector</asp:ListItem></asp:DropDownList>
Stage of the organisation: <asp:DropDownList ID="rdoListOrganizStage" runat="server"><asp:ListItem Value="0">--</asp:ListItem><asp:ListItem Value="1">Start-up</asp:ListItem><asp:ListItem Value="2">Growth</asp:ListItem><asp:ListItem Value="3">Mature</asp:ListItem><asp:ListItem Value="4">Turnaround</asp:ListItem></asp:DropDownList>
Style of the organisation: <asp:DropDownList ID="rdoListOrganizStyle" runat="server"><asp:ListItem Value="0">--</asp:ListItem><asp:ListItem Value="1">Formal</asp:ListItem><asp:ListItem Value="2">Informal</asp:ListItem></asp:DropDownList>
Coverage: <asp:DropDownList ID="rdoListCoverage" runat="server"><asp:ListItem Value="0">--</asp:ListItem><asp:ListItem Value="1">Local</asp:ListItem><asp:ListItem Value="2">National</asp:ListItem><asp:ListItem Value="3">Regional</asp:ListItem><asp:ListItem Value="4">Global</asp:ListItem></asp:DropDownList>
<asp:Button ID="btnAddCategory" runat="server" Text="Add Category" />
<asp:Button ID="btnRemoveCategory" runat="server" Text="Remove Category" />
Categories: <asp:ListBox ID="lstRank" runat="server" />
<asp:RangeValidator ID="rngValUnitSize" runat="server" ControlToValidate="txtUnitSize" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" />
Selected industries: <asp:ListBox ID="lstSelectedindustry" runat="server" ClientIDMode="Static" />
<asp:Image ID="imgQuestion" runat="server" />
<input type="hidden" id="hdSelectedProvinces" runat="server" ClientIDMode="Static" />
<input type="hidden" id="hdSelectedIndustry" runat="server" ClientIDMode="Static" />
Type of industry: <asp:DropDownList ID="rdoListIndustryType" runat="server"><asp:ListItem Value="0">--</asp:ListItem><asp:ListItem Value="1">Product</asp:ListItem><asp:ListItem Value="2">Service</asp:ListItem><asp:ListItem Value="3">Product and Service</asp:ListItem></asp:DropDownList>
Provinces: <slb:WebListBox_ProvinceMaster ID="lstProvince" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
