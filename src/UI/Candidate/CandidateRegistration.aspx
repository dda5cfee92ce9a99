<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.CandidateRegistration" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:Label ID="lblException" runat="server" />
<asp:TextBox ID="txtFname" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtFname" ErrorMessage="*" />
<asp:TextBox ID="txtMname" runat="server" />
<asp:TextBox ID="txtLname" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtFname" ErrorMessage="*" />
<asp:TextBox ID="txtEmail" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtFname" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtFname" ErrorMessage="*" />
<asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtFname" ErrorMessage="*" />
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtConfirmPassword" ErrorMessage="*" />
<asp:TextBox ID="txtConfirmPassword" runat="server" TextMode="Password" />
<asp:Panel ID="registrationForm" runat="server" />
<asp:Panel ID="alternateMessage" runat="server" />
<asp:Label ID="message1" runat="server" />
<asp:Button ID="btnCreateacc" runat="server" Text="Createacc" />
<asp:Image ID="imgCompanyLogo" runat="server" />
<asp:Label ID="message2" runat="server" />
<asp:Label ID="message3" runat="server" />
<asp:Label ID="message4" runat="server" />
<asp:HyperLink ID="lnkLogin" runat="server" Text="Login" />
<asp:Label ID="lblCompanyName" runat="server" />
<asp:Panel ID="pnlFromOtherSite" runat="server" />
</form>
</body>
</html>
