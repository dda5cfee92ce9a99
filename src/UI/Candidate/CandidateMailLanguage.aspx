<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.Candidate.CandidateMailLanguage" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CandidateMailLanguage" Src="~/UI/UserControls/CandidateMailLanguage.ascx" %>
<%@ Register TagPrefix="uc" TagName="ResumeBuilder_LeftPanel" Src="~/UI/Templates/ResumeBuilder_LeftPanel.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
<asp:Localize runat="server" Text="<%$ Resources:Title %>" />
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server">
<uc:ResumeBuilder_LeftPanel ID="ResumeBuilder_LeftPanel1" runat="server" />
</Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Localize ID="resources1z" runat="server" Text="<%$ Resources:Heading %>" />
<asp:Localize ID="Localize001" runat="server" Text="<%$ Resources:Choose %>" />
<uc:CandidateMailLanguage ID="CandidateMailLanguage1" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
