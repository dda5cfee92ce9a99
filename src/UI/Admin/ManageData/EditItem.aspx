<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Admin.ManageData.EditItem" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">Edit Entry</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"><a href="/en/UI/admin/newdata/SelectCategory.aspx">Add data</a><br /><a href="/en/UI/admin/ManageData/ManageDataSearch.aspx?option=achivement">Manage achievements</a><br /><a href="/en/UI/admin/ManageData/ManageDataSearch.aspx?option=responsibilty">Manage responsibilities</a><br /><a href="/en/UI/admin/ManageData/ManageDataSearch.aspx?option=personality">Manage personality strengths</a></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Panel ID="Panel1" runat="server" Visible="false"><h2>Achievements</h2></asp:Panel>
<asp:Panel ID="Panel2" runat="server" Visible="false"><h2>Responsibilities</h2></asp:Panel>
<asp:Panel ID="Panel3" runat="server" Visible="false"><h2>Personality strengths</h2></asp:Panel>
<asp:Panel ID="pnlEntry1" runat="server" Visible="false">
<p>Entry: <asp:TextBox ID="txtEntry" runat="server" Columns="60" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtEntry" ErrorMessage="Enter the entry" /></p>
<p>Job position: <asp:DropDownList ID="cmbJobposition" runat="server" /></p>
<p><asp:CheckBox ID="chkDisplay" runat="server" Text="Displayed" /> Status: <asp:DropDownList ID="cmbStatus" runat="server"><asp:ListItem Value="False">Suspended</asp:ListItem><asp:ListItem Value="True">Active</asp:ListItem></asp:DropDownList></p>
<asp:Button ID="btnProcess" runat="server" Text="Process" /></asp:Panel>
<asp:Panel ID="pnlEntry2" runat="server" Visible="false">
<p>Entry: <asp:TextBox ID="txtEntry2" runat="server" Columns="60" /><asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="txtEntry2" ErrorMessage="Enter the entry" /></p>
<p><asp:CheckBox ID="chkDisplay2" runat="server" Text="Displayed" /> Status: <asp:DropDownList ID="cmbStatus2" runat="server"><asp:ListItem Value="False">Suspended</asp:ListItem><asp:ListItem Value="True">Active</asp:ListItem></asp:DropDownList></p>
<asp:Button ID="btnProcess2" runat="server" Text="Process" /></asp:Panel>
<asp:Label ID="lblException" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
