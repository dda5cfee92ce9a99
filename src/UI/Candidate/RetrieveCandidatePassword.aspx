<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Candidate.RetrieveCandidatePassword" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server"><asp:Localize runat="server" Text="<%$ Resources:Title %>" /></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<p><asp:Localize runat="server" Text="<%$ Resources:Email %>" /> <asp:TextBox ID="txtLoginEmail" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtLoginEmail" ErrorMessage="<%$ Resources:EmailRequired %>" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtLoginEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="<%$ Resources:EmailInvalid %>" /></p>
<p><asp:Button ID="btnSubmit" runat="server" Text="<%$ Resources:Submit %>" /></p>
<p><asp:Label ID="lblMsg" runat="server" /></p>
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
