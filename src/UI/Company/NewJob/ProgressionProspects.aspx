<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.ProgressionProspects" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyNav" Src="~/UI/Templates/CompanyNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Progression Prospects
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"><uc:CompanyNav ID="CompanyNav1" runat="server" /></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
Next position this job leads to: <asp:TextBox ID="txtNextJob" runat="server" />
<asp:Button ID="btnBack" runat="server" Text="Back" />
<asp:Image ID="imgQuestion" runat="server" />
<asp:Button ID="btnNext" runat="server" Text="Next" />
<asp:Label ID="lblCurrentPosition" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
