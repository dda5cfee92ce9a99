<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.AfterPublishResume" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">Publish your resume</Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<p>Your changes have been saved.</p>
<p><a href="CandidateSummary.aspx">See your resume</a> | <a href="CoverLetter.aspx">Write a cover letter</a></p>
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
