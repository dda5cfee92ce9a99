<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Admin.NewData.SelectCategory" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">Select Category</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"><a href="/en/UI/admin/newdata/SelectCategory.aspx">Add data</a><br /><a href="/en/UI/admin/ManageData/ManageDataSearch.aspx?option=achivement">Manage achievements</a><br /><a href="/en/UI/admin/ManageData/ManageDataSearch.aspx?option=responsibilty">Manage responsibilities</a><br /><a href="/en/UI/admin/ManageData/ManageDataSearch.aspx?option=personality">Manage personality strengths</a></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<p>Category: <asp:DropDownList ID="cmbCategory" runat="server" AutoPostBack="true">
<asp:ListItem Value="">--Select Category--</asp:ListItem><asp:ListItem>Responsibilities</asp:ListItem><asp:ListItem>Achievements/Objectives</asp:ListItem><asp:ListItem>Personality Strengths /Personal Character</asp:ListItem></asp:DropDownList>
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="cmbCategory" InitialValue="" ErrorMessage="Select a category" /></p>
<p>Sub category: <asp:DropDownList ID="cmbSubcategory" runat="server"><asp:ListItem>--Select Sub Category--</asp:ListItem></asp:DropDownList>
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="cmbSubcategory" InitialValue="--Select Sub Category--" ErrorMessage="Select a sub category" /></p>
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:Button ID="btnNext" runat="server" Text="Next" />
<asp:Label ID="lblException" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
