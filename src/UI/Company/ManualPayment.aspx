<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.Company.ManualPayment" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyTempNav" Src="~/UI/Templates/CompanyTempNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Manual Payment
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server">
<uc:CompanyTempNav ID="ResumeBuilder_LeftPanel1" runat="server" />
</Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Localize ID="resources2" runat="server" Text="<%$ Resources:resources2 %>" />
Order number: <asp:Label ID="lblUserId" runat="server" />
Date: <asp:Label ID="lblDate" runat="server" />
Time: <asp:Label ID="lblTime" runat="server" />
Postings: <asp:Label ID="lblPostingNum" runat="server" />
<asp:CheckBox ID="chkFlash" runat="server" Text="Flash logo" />
<asp:CheckBox ID="chkStar" runat="server" Text="Star" />
<asp:CheckBox ID="chkColor" runat="server" Text="Colour" />
<asp:CheckBox ID="chkBold" runat="server" Text="Bold" />
<asp:Label ID="lblAmount" runat="server" />
<asp:Button ID="btnSubmit" runat="server" Text="Back" OnClick="btnSubmit_Click" />
<asp:Localize ID="resources1" runat="server" Text="<%$ Resources:resources1 %>" />
<asp:Localize ID="resources2g" runat="server" Text="<%$ Resources:resources2g %>" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
