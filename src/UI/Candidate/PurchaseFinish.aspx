<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.Candidate.PurchaseFinish" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="ResumeBuilder_LeftPanel" Src="~/UI/Templates/ResumeBuilder_LeftPanel.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server"><asp:Localize runat="server" Text="<%$ Resources:Title %>" /></Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server">
<uc:ResumeBuilder_LeftPanel ID="ResumeBuilder_LeftPanel1" runat="server" />
</Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<p><asp:Localize ID="Localiz0e6" runat="server" Text="<%$ Resources:Localiz0e6 %>" /></p>
<p><asp:Localize ID="Localize6" runat="server" Text="<%$ Resources:Localize6 %>" /></p>
<p><asp:Localize ID="Localize16" runat="server" Text="<%$ Resources:Localize16 %>" /></p>
<p><asp:Localize ID="Localize26" runat="server" Text="<%$ Resources:Localize26 %>" /></p>
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
