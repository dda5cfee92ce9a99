<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.AfterPublishResume" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server"><asp:Localize runat="server" Text="<%$ Resources:Title %>" /></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<p><asp:Localize runat="server" Text="<%$ Resources:Saved %>" /></p>
<p><a href="CandidateSummary.aspx"><asp:Localize runat="server" Text="<%$ Resources:See %>" /></a> | <a href="CoverLetter.aspx"><asp:Localize runat="server" Text="<%$ Resources:Cover %>" /></a></p>
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
