<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Company.ManageCompanyUser" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="BrowseUsers" Src="~/UI/UserControls/BrowseUsers.ascx" %>
<%@ Register TagPrefix="uc" TagName="CompanyTempNav" Src="~/UI/Templates/CompanyTempNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Manage Company User
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server">
<uc:CompanyTempNav ID="ResumeBuilder_LeftPanel1" runat="server" />
</Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Localize ID="resources1" runat="server" Text="<%$ Resources:resources1 %>" />
<asp:Localize ID="Localize1" runat="server" Text="<%$ Resources:Localize1 %>" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblException" runat="server" />
<uc:BrowseUsers ID="moduleBrowseUsers" runat="server" Visible="false" />
<a id="A1" runat="server" href="#">A1</a>
<a id="A2" runat="server" href="#">A2</a>
<asp:Label ID="lblTTlJob" runat="server" />
<asp:Label ID="lblTTlClosedJob" runat="server" />
<asp:Label ID="lblCompanyName" runat="server" />
<uc:BrowseUsers ID="moduleBrowseCompany" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
