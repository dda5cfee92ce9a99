<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Candidate.CandidateWelComepage" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Welcome
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server"><p>Welcome to BrilaBex.</p><p><a href="/en/UI/candidate/CandidateResumeUpload.aspx">Register and upload your resume</a> or <a href="/en/UI/candidate/CandidateLoginForm.aspx">log in</a>.</p></Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
