<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Admin.ManageData.JobPositionSearchResult" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">Job Position Search Result</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"><a href="/en/UI/admin/newdata/SelectCategory.aspx">Add data</a><br /><a href="/en/UI/admin/ManageData/ManageDataSearch.aspx?option=achivement">Manage achievements</a><br /><a href="/en/UI/admin/ManageData/ManageDataSearch.aspx?option=responsibilty">Manage responsibilities</a><br /><a href="/en/UI/admin/ManageData/ManageDataSearch.aspx?option=personality">Manage personality strengths</a></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Panel ID="Panel1" runat="server" Visible="false"><h2>Achievements</h2></asp:Panel>
<asp:Panel ID="Panel2" runat="server" Visible="false"><h2>Responsibilities</h2></asp:Panel>
<asp:Panel ID="pnlSearchresult" runat="server"><asp:RadioButtonList ID="rbtSearchresult" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="rbtSearchresult" ErrorMessage="Select a job position" /></asp:Panel>
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:Panel ID="pnlButton" runat="server"><asp:Button ID="btnSelect" runat="server" Text="Select" /></asp:Panel>
<asp:Panel ID="pnlNorecords" runat="server" Visible="false"><p>No job position found.</p><asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="javascript:history.back()" Text="Back" /></asp:Panel>
<asp:Label ID="lblException" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
