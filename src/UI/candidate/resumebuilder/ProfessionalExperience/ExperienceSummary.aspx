<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Candidate.ResumeBuilder.ProfessionalExperience.ExperienceSummary" %>
<%@ Register TagPrefix="Gensx" Namespace="Gensx.Web.UI" Assembly="Gensx.Web.UI" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="ProExperienceSummary" Src="ProExperienceSummary.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server"><asp:Localize runat="server" Text="<%$ Resources:Title %>" /></Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<Gensx:TabStrip ID="ExpJobs" runat="server" />
<Gensx:TabStrip ID="ExpTabs" runat="server" />
<asp:Image ID="imgQuestion" runat="server" />
<uc:ProExperienceSummary ID="ExperienceSummary1" runat="server" />
<asp:Button ID="btnDelete" runat="server" Text="<%$ Resources:Delete %>" />
<p><a href="ExperienceTitle.aspx?AddNew=1"><asp:Localize runat="server" Text="<%$ Resources:Add %>" /></a> | <a href="/en/UI/candidate/resumebuilder/SelfProfiling/ProfessionalAchievement.aspx"><asp:Localize runat="server" Text="<%$ Resources:Next %>" /></a></p>
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
