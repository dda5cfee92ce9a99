<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Candidate.Octopus.OctopusMemberCredentials" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Octopus Member Credentials
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
Card number: <input type="text" id="txtCardNumber" runat="server" />
Membership number: <input type="text" id="txtMembershipNumber" runat="server" />
Identity number: <input type="text" id="txtIdentityNumber" runat="server" />
Passport number: <input type="text" id="txtPassportNumber" runat="server" />
<asp:Button ID="btnSubmit" runat="server" Text="Submit" />
<asp:CustomValidator ID="numberValidator" runat="server" ErrorMessage="*" />
<asp:Label ID="lblOutput" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
