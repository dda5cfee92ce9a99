<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Admin.NewData.AddNewEntry" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">Add New Entry</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"><a href="/en/UI/admin/newdata/SelectCategory.aspx">Add data</a><br /><a href="/en/UI/admin/ManageData/ManageDataSearch.aspx?option=achivement">Manage achievements</a><br /><a href="/en/UI/admin/ManageData/ManageDataSearch.aspx?option=responsibilty">Manage responsibilities</a><br /><a href="/en/UI/admin/ManageData/ManageDataSearch.aspx?option=personality">Manage personality strengths</a></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<p>Category: <asp:Label ID="lblCategory" runat="server" /> / <asp:Label ID="lblSubcategory" runat="server" /></p>
<p>Entry: <asp:TextBox ID="txtEntry" runat="server" Columns="60" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtEntry" ErrorMessage="Enter the entry" /></p>
<p><asp:CheckBox ID="chkDisplay" runat="server" Text="Displayed" Checked="true" /> Status: <asp:DropDownList ID="cmbStatus" runat="server"><asp:ListItem Value="True">Active</asp:ListItem><asp:ListItem Value="False">Inactive</asp:ListItem></asp:DropDownList></p>
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:Button ID="btnSubmit" runat="server" Text="Submit" />
<asp:Label ID="lblException" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
