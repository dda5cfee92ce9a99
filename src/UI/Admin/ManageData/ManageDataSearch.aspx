<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Admin.ManageData.ManageDataSearch" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">Manage Data</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"><a href="/en/UI/admin/newdata/SelectCategory.aspx">Add data</a><br /><a href="/en/UI/admin/ManageData/ManageDataSearch.aspx?option=achivement">Manage achievements</a><br /><a href="/en/UI/admin/ManageData/ManageDataSearch.aspx?option=responsibilty">Manage responsibilities</a><br /><a href="/en/UI/admin/ManageData/ManageDataSearch.aspx?option=personality">Manage personality strengths</a></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Panel ID="Panel1" runat="server" Visible="false"><h2>Achievements</h2></asp:Panel>
<asp:Panel ID="Panel2" runat="server" Visible="false"><h2>Responsibilities</h2></asp:Panel>
<asp:Panel ID="Panel3" runat="server" Visible="false"><h2>Personality strengths</h2></asp:Panel>
<p>Keyword: <asp:TextBox ID="txtKeysearch" runat="server" /> <asp:Button ID="btnKeysearch" runat="server" Text="Search" /></p>
<asp:Panel ID="pnlJobpos1" runat="server"><p>Job position: <asp:TextBox ID="txtJobposearch" runat="server" /></p></asp:Panel>
<asp:Panel ID="pnlJobpos2" runat="server"><asp:Button ID="btnJobsearch" runat="server" Text="Search by job position" /></asp:Panel>
<asp:Label ID="lblException" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
