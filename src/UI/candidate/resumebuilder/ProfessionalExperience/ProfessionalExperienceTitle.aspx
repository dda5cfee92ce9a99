<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.ProfessionalExperienceTitle" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">Job title</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Image ID="imgQuestion" runat="server" />
Your job title: <asp:TextBox ID="txtJobTitle" runat="server" />
<asp:Button ID="btnNext" runat="server" Text="Next" />
<table id="Table1" runat="server"><tr><td></td></tr></table>
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtJobTitle" ErrorMessage="*" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
