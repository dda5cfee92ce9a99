<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Admin.ManageData.JobPositionEdit" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">Job Position Entries</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"><a href="/en/UI/admin/newdata/SelectCategory.aspx">Add data</a><br /><a href="/en/UI/admin/ManageData/ManageDataSearch.aspx?option=achivement">Manage achievements</a><br /><a href="/en/UI/admin/ManageData/ManageDataSearch.aspx?option=responsibilty">Manage responsibilities</a><br /><a href="/en/UI/admin/ManageData/ManageDataSearch.aspx?option=personality">Manage personality strengths</a></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Panel ID="Panel1" runat="server" Visible="false"><h2>Achievements</h2></asp:Panel>
<asp:Panel ID="Panel2" runat="server" Visible="false"><h2>Responsibilities</h2></asp:Panel>
<p>Job position: <asp:TextBox ID="txtJobposition" runat="server" /> <asp:Button ID="btnKeysearch" runat="server" Text="Search" /></p>
<p>Entries of: <asp:Label ID="lblJobposition" runat="server" /></p>
<asp:Panel ID="pnlNorecords" runat="server" Visible="false"><p>No records found.</p></asp:Panel>
<asp:DataGrid ID="dgAchievement" runat="server" AutoGenerateColumns="false" AllowPaging="true"><Columns>
<asp:BoundColumn DataField="Achievement" HeaderText="Entry" /><asp:BoundColumn DataField="positionName" HeaderText="Job position" /><asp:BoundColumn DataField="Sid" HeaderText="Sid" />
</Columns></asp:DataGrid>
<asp:DataGrid ID="dgResponsibility" runat="server" AutoGenerateColumns="false" AllowPaging="true"><Columns>
<asp:BoundColumn DataField="Description" HeaderText="Entry" /><asp:BoundColumn DataField="positionName" HeaderText="Job position" /><asp:BoundColumn DataField="Sid" HeaderText="Sid" />
</Columns></asp:DataGrid>
<asp:HyperLink ID="lnkAddmore" runat="server" NavigateUrl="~/UI/admin/newdata/SelectCategory.aspx" Text="Add more" />
<asp:Label ID="lblException" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
