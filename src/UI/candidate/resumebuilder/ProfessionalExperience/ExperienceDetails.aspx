<%@ Page Language="C#" AutoEventWireup="false" Inherits="System.Web.UI.Page" %>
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
<p><a href="ExperienceSummary.aspx"><asp:Localize runat="server" Text="<%$ Resources:See %>" /></a> | <a href="ExperienceTitle.aspx?AddNew=1"><asp:Localize runat="server" Text="<%$ Resources:Add %>" /></a></p>
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
