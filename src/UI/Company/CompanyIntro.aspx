<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.CompanyIntro" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyNav" Src="~/UI/Templates/CompanyNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Company Intro
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"><uc:CompanyNav ID="CompanyNav1" runat="server" /></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<a href="/en/UI/Company/NewJob/CompanyPositionTitle.aspx?AddNew=1">Start a new job specification</a> |
<a href="/en/UI/Company/NewJob/EditJobSpec.aspx">Edit the current job specification</a>
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
