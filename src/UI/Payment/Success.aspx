<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.Payment.Success" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyTempNav" Src="~/UI/Templates/CompanyTempNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Success
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server">
<uc:CompanyTempNav ID="CompanyMain_LeftPanel1" runat="server" />
</Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Localize ID="resources1a" runat="server" />
<asp:Label ID="lblUserId" runat="server" />
Paid on: <asp:Label ID="lblDate" runat="server" />
<asp:Label ID="lblTime" runat="server" />
<asp:Label ID="lblPostingNum" runat="server" />
<asp:CheckBox ID="chkFlash" runat="server" />
<asp:CheckBox ID="chkStar" runat="server" />
<asp:CheckBox ID="chkColor" runat="server" />
<asp:CheckBox ID="chkBold" runat="server" />
Amount: <asp:Label ID="lblAmount" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
