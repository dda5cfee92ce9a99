<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.EmployersLogin" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="[^@\s]+@[^@\s]+\.[A-Za-z]{2,}" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="[^@\s]+@[^@\s]+\.[A-Za-z]{2,}" ErrorMessage="*" />
<asp:TextBox ID="txtEmail" runat="server" />
<asp:RequiredFieldValidator ID="requiredEmailValidator" runat="server" ControlToValidate="txtEmail" ValidationExpression="[^@\s]+@[^@\s]+\.[A-Za-z]{2,}" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="regularExpressionEmail" runat="server" ControlToValidate="txtEmail" ValidationExpression="[^@\s]+@[^@\s]+\.[A-Za-z]{2,}" ErrorMessage="*" />
<asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="requiredPasswordValidator" runat="server" ControlToValidate="txtPassword" ErrorMessage="*" />
<asp:Button ID="btnEmployerLogin" runat="server" Text="Employer Login" />
<asp:CustomValidator ID="customLoginValidator" runat="server" ErrorMessage="Wrong e-mail or password." />
<asp:LinkButton ID="lnkPswRecovery" runat="server" Text="Psw Recovery" />
<asp:Literal ID="ltlStyleSheetLink" runat="server" />
<asp:Label ID="message5" runat="server" />
</form>
</body>
</html>
