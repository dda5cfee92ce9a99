<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Admin.NewData.ConfirmandSubmit2" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">Confirm and Submit</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"><a href="/en/UI/admin/newdata/SelectCategory.aspx">Add data</a><br /><a href="/en/UI/admin/ManageData/ManageDataSearch.aspx?option=achivement">Manage achievements</a><br /><a href="/en/UI/admin/ManageData/ManageDataSearch.aspx?option=responsibilty">Manage responsibilities</a><br /><a href="/en/UI/admin/ManageData/ManageDataSearch.aspx?option=personality">Manage personality strengths</a></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Panel ID="pnlDataviewtitle" runat="server"><p>Please confirm the entry.</p></asp:Panel>
<asp:Panel ID="pnlConrimtitle" runat="server" Visible="false"><p>Entry submitted</p></asp:Panel>
<p>Category: <asp:Label ID="lblCategory" runat="server" /> / <asp:Label ID="lblSubcategory" runat="server" /></p>
<asp:Panel ID="pnlDataview" runat="server">
<p>Job position: <asp:Label ID="lblJobPosition" runat="server" /></p>
<p>Entry: <asp:Label ID="lblEntry" runat="server" /></p>
<p><asp:CheckBox ID="chkDisplay" runat="server" Text="Displayed" /> Status: <asp:DropDownList ID="cmbStatus" runat="server"><asp:ListItem Value="True">Active</asp:ListItem><asp:ListItem Value="False">Inactive</asp:ListItem></asp:DropDownList></p>
</asp:Panel>
<asp:Panel ID="pnlConfirmmsg" runat="server" Visible="false"><p>The entry has been stored.</p></asp:Panel>
<asp:Panel ID="pnlButton" runat="server"><asp:Button ID="btnConfirm" runat="server" Text="Confirm" /></asp:Panel>
<asp:Panel ID="pnlAddmore" runat="server" Visible="false"><asp:HyperLink ID="lnkAddmore" runat="server" NavigateUrl="~/UI/admin/newdata/SelectCategory.aspx" Text="Add more" /></asp:Panel>
<asp:Label ID="lblException" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
