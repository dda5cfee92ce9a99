<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="true" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyNav" Src="~/UI/Templates/CompanyNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="leftpanel" runat="server"><uc:CompanyNav ID="CompanyNav1" runat="server" /></Template:ContentRegion>
<Template:ContentRegion ID="title" runat="server">Job Objectives</Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<p>The goals of the position are chosen with its responsibilities.</p>
<a href="/en/UI/Company/NewJob/JobGoalResponsibilities.aspx">Goals and responsibilities</a>
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
