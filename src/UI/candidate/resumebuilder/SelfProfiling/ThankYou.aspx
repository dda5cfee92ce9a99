<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Candidate.ResumeBuilder.SelfProfiling.ThankYou" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">Thank you</Template:ContentRegion>
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Panel ID="pnlWithPositionID" runat="server"><h2><asp:Label ID="lblTitle" runat="server" /></h2>
<asp:Panel ID="pnlFirstBox" runat="server">You applied for <asp:Label ID="lblPositionName" runat="server" />.</asp:Panel>
<ul><li><a id="A1" runat="server" href="CandidateSummary.aspx">See your resume</a></li>
<li><a id="A2" runat="server" href="CoverLetter.aspx">Write a cover letter</a></li>
<li><a id="A3" runat="server" href="PublishResume.aspx">Publish your resume</a></li>
<li><a id="A4" runat="server" href="../personaldetails/PersonalInfo.aspx">Personal information</a></li>
<li><a id="A5" runat="server" href="../ProfessionalExperience/ExperienceTitle.aspx?SubIx=0">Employment history</a></li>
<li><a id="A6" runat="server" href="/en/UI/Candidate/SearchJob/CandidateJobSearch.aspx">Search jobs</a></li></ul>
<span id="frame1" runat="server"></span>
<asp:Button ID="btnStart" runat="server" Text="Start" Visible="false" /></asp:Panel>
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
