<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.Company.PaymentHistory" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyNav" Src="~/UI/Templates/CompanyNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Payment History
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server">
<uc:CompanyNav ID="ResumeBuilder_LeftPanel1" runat="server" />
</Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Localize ID="resources2" runat="server" Text="<%$ Resources:resources2 %>" />
<asp:Localize ID="Localize1" runat="server" Text="<%$ Resources:Localize1 %>" />
<asp:GridView ID="PostingStatusGridView" runat="server" AutoGenerateColumns="true" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
