<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Company.ThankYou" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyNav" Src="~/UI/Templates/CompanyNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Thank You
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"><uc:CompanyNav ID="CompanyNav1" runat="server" /></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<p>Thank you. Your job specification has been saved; once published it is listed with your open jobs.</p>
<a id="A1" runat="server" href="/en/UI/Company/OpenJob/OpenPositions.aspx">Open jobs</a> |
<asp:HyperLink ID="lnkSearchCandidates" runat="server" Text="Search candidates" NavigateUrl="~/UI/Company/OpenJob/SearchCandidate.aspx" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
