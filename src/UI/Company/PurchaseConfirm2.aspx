<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.Company.PurchaseConfirm2" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyTempNav" Src="~/UI/Templates/CompanyTempNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Purchase Confirm2
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server">
<uc:CompanyTempNav ID="ResumeBuilder_LeftPanel1" runat="server" />
</Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Localize ID="resources2" runat="server" Text="<%$ Resources:resources2 %>" />
Postings: <asp:TextBox ID="txtPostingNo" runat="server" ReadOnly="true" />
<asp:CheckBox ID="chkFlash" runat="server" Text="Flash logo" />
<asp:Label ID="lblFlash" runat="server" />
<asp:CheckBox ID="chkAvator" runat="server" Text="Star" />
<asp:Label ID="lblStart" runat="server" />
<asp:CheckBox ID="chkBold" runat="server" Text="Bold" />
<asp:Label ID="lblBold" runat="server" />
<asp:CheckBox ID="chkColorr" runat="server" Text="Colour" />
<asp:Label ID="lblColor" runat="server" />
<asp:Button ID="btnPay" runat="server" Text="Confirm" OnClick="Purchase_Click" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
