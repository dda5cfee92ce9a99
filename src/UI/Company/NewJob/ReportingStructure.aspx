<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.ReportingStructure" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyNav" Src="~/UI/Templates/CompanyNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<script type="text/javascript" src="/en/UI/Company/NewJob/jobspec.js"></script>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Reporting Structure
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"><uc:CompanyNav ID="CompanyNav1" runat="server" /></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
Direct supervisor: <asp:TextBox ID="txtDirectSupervisor" runat="server" />
Total number of reports: <asp:TextBox ID="txtTotalNoOfReports" runat="server" />
<asp:Button ID="btnBack" runat="server" Text="Back" />
<asp:Image ID="imgQuestion" runat="server" />
Other direct supervisor: <asp:TextBox ID="txtDirectSupervisor1" runat="server" />
First-line report: <input type="text" id="txtFirstLine" /> <input type="button" value="Add first-line report" onclick="addText('txtFirstLine','lstSelectedFirstLineReports','')" />
First-line reports: <asp:ListBox ID="lstSelectedFirstLineReports" runat="server" ClientIDMode="Static" /> <input type="button" value="Remove" onclick="removeSelected('lstSelectedFirstLineReports')" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtDirectSupervisor" ErrorMessage="*" ValidationExpression="[^&lt;&gt;]{0,400}" />
Other key relationship: <input type="text" id="txtKeyRelationship" /> <input type="button" value="Add key relationship" onclick="addText('txtKeyRelationship','lstSelectedOtherKeyRelationships','')" />
Other key relationships: <asp:ListBox ID="lstSelectedOtherKeyRelationships" runat="server" ClientIDMode="Static" /> <input type="button" value="Remove" onclick="removeSelected('lstSelectedOtherKeyRelationships')" />
<input type="hidden" id="hiddenOtherKeyRelationships" runat="server" ClientIDMode="Static" />
<asp:Label ID="positionName" runat="server" />
<asp:Button ID="btnNext" runat="server" Text="Next" OnClientClick="joinList('lstSelectedFirstLineReports','hiddenFirstLineReports','*');joinList('lstSelectedOtherKeyRelationships','hiddenOtherKeyRelationships','*');" />
<asp:Label ID="lblCurrentPosition" runat="server" />
<input type="hidden" id="hiddenFirstLineReports" runat="server" ClientIDMode="Static" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
