<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Candidate.RetrieveCandidatePassword" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">Recover your password</Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<p>E-mail: <asp:TextBox ID="txtLoginEmail" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtLoginEmail" ErrorMessage="Please enter your e-mail address" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtLoginEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Please enter a valid e-mail address" /></p>
<p><asp:Button ID="btnSubmit" runat="server" Text="Submit" /></p>
<p><asp:Label ID="lblMsg" runat="server" /></p>
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
