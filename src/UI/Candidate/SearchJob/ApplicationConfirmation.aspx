<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Candidate.SearchJob.ApplicationConfirmation" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
<asp:Localize runat="server" Text="<%$ Resources:Title %>" />
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<p><asp:Localize runat="server" Text="<%$ Resources:Thanks %>" /></p>
<asp:Button ID="btnBack" runat="server" Text="<%$ Resources:Back %>" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
