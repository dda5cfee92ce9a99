<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.Company.MailLanguage" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyTempNav" Src="~/UI/Templates/CompanyTempNav.ascx" %>
<%@ Register TagPrefix="uc" TagName="CompanyMailLanguage" Src="~/UI/UserControls/CompanyMailLanguage.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">Mail Language</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server">
<uc:CompanyTempNav ID="ResumeBuilder_LeftPanel1" runat="server" />
</Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Localize ID="resources1" runat="server" Text="<%$ Resources:resources1 %>" />
<uc:CompanyMailLanguage ID="CompanyMailLanguage" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
