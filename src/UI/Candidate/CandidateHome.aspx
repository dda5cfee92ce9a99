<%@ Page Language="C#" AutoEventWireup="false" Inherits="System.Web.UI.Page" %>
<%@ Register TagPrefix="uc" TagName="AdvancedResumeSummary" Src="~/UI/UserControls/AdvancedResumeSummary.ascx" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server"><asp:Localize runat="server" Text="<%$ Resources:Title %>" /></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<ul>
  <li><a href="/en/UI/Candidate/SearchJob/CandidateJobSearch.aspx"><asp:Localize runat="server" Text="<%$ Resources:SearchJobs %>" /></a></li>
  <li><a href="/en/UI/Candidate/CandidateMailLanguage.aspx"><asp:Localize runat="server" Text="<%$ Resources:MailLanguage %>" /></a></li>
</ul>
<uc:AdvancedResumeSummary ID="AdvancedResumeSummary1" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
