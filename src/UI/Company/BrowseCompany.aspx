<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Company.BrowseCompany" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyTempNav" Src="~/UI/Templates/CompanyTempNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server"><asp:Localize runat="server" Text="<%$ Resources:Title %>" /></Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server">
<uc:CompanyTempNav ID="ResumeBuilder_LeftPanel1" runat="server" />
</Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<p><asp:Localize runat="server" Text="<%$ Resources:Body %>" /></p>
<asp:Localize ID="resources2" runat="server" />
<a id="A1" runat="server" href="#">A1</a>
<a id="A2" runat="server" href="#">A2</a>
<asp:Label ID="lblTTlJob" runat="server" />
<asp:Label ID="lblTTlClosedJob" runat="server" />
<asp:Label ID="lblCompanyName" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
