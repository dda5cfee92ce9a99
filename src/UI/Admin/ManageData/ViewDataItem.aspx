<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Admin.ManageData.ViewDataItem" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">View Entry</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"><a href="/en/UI/admin/newdata/SelectCategory.aspx">Add data</a><br /><a href="/en/UI/admin/ManageData/ManageDataSearch.aspx?option=achivement">Manage achievements</a><br /><a href="/en/UI/admin/ManageData/ManageDataSearch.aspx?option=responsibilty">Manage responsibilities</a><br /><a href="/en/UI/admin/ManageData/ManageDataSearch.aspx?option=personality">Manage personality strengths</a></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Panel ID="Panel1" runat="server" Visible="false"><h2>Achievements</h2></asp:Panel>
<asp:Panel ID="Panel2" runat="server" Visible="false"><h2>Responsibilities</h2></asp:Panel>
<asp:Panel ID="Panel3" runat="server" Visible="false"><h2>Personality strengths</h2></asp:Panel>
<asp:Panel ID="pnlForjobposition" runat="server" Visible="false">
<p>Entry: <asp:Label ID="lblEntry" runat="server" /></p><p>Job position: <asp:Label ID="lblJobtitle" runat="server" /></p>
<p>Sub category: <asp:Label ID="lblSubcategory" runat="server" /></p><asp:Label ID="lblMappings" runat="server" /></asp:Panel>
<asp:Panel ID="pnlPersonality" runat="server" Visible="false">
<p>Entry: <asp:Label ID="lblPentry" runat="server" /></p><p>Sub category: <asp:Label ID="lblPsubcategory" runat="server" /></p><asp:Label ID="lblPmappings" runat="server" /></asp:Panel>
<asp:Label ID="lblException" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
