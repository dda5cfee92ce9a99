<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Candidate.CandidateThanksForm" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Thank you
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server"><p>Thank you. We have received your details.</p><p><a href="/en/UI/Candidate/CandidateHome.aspx">Home</a></p></Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
