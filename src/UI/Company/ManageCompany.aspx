<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.Company.ManageCompany" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyAccount" Src="~/UI/UserControls/CompanyAccount.ascx" %>
<%@ Register TagPrefix="uc" TagName="CompanyAccountZhCn" Src="~/UI/UserControls/CompanyAccountZhCn.ascx" %>
<%@ Register TagPrefix="uc" TagName="CompanyTempNav" Src="~/UI/Templates/CompanyTempNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Manage Company
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server">
<uc:CompanyTempNav ID="ResumeBuilder_LeftPanel1" runat="server" />
</Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Localize ID="resources1" runat="server" Text="<%$ Resources:resources1 %>" />
<uc:CompanyAccount ID="userAccount" runat="server" EditMode="true" Visible='<%# GetGlobalResourceObject("Resources", "Lingo").ToString().ToLower() != "zh-cn" %>' />
<uc:CompanyAccountZhCn ID="userAccountZhCn" runat="server" EditMode="true" Visible='<%# GetGlobalResourceObject("Resources", "Lingo").ToString().ToLower() == "zh-cn" %>' />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
