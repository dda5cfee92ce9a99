<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.EmployersLogin" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<h2><asp:Localize runat="server" Text="<%$ Resources:Title %>" /></h2>
<p><asp:Label ID="message5" runat="server" Visible="false" Text="<%$ Resources:message5 %>" /></p>
<div><asp:Localize runat="server" Text="<%$ Resources:Email %>" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="[^@\s]+@[^@\s]+\.[A-Za-z]{2,}" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="[^@\s]+@[^@\s]+\.[A-Za-z]{2,}" ErrorMessage="*" />
<asp:TextBox ID="txtEmail" runat="server" />
<asp:RequiredFieldValidator ID="requiredEmailValidator" runat="server" ControlToValidate="txtEmail" ValidationExpression="[^@\s]+@[^@\s]+\.[A-Za-z]{2,}" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="regularExpressionEmail" runat="server" ControlToValidate="txtEmail" ValidationExpression="[^@\s]+@[^@\s]+\.[A-Za-z]{2,}" ErrorMessage="*" /></div>
<div><asp:Localize runat="server" Text="<%$ Resources:Password %>" />
<asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="requiredPasswordValidator" runat="server" ControlToValidate="txtPassword" ErrorMessage="*" /></div>
<asp:Button ID="btnEmployerLogin" runat="server" Text="<%$ Resources:Login %>" />
<asp:CustomValidator ID="customLoginValidator" runat="server" ErrorMessage="<%$ Resources:Wrong %>" />
<asp:LinkButton ID="lnkPswRecovery" runat="server" Text="<%$ Resources:Forgot %>" CausesValidation="false" PostBackUrl="~/UI/Company/RetrieveCompanyPassword.aspx" />
<p><asp:Localize runat="server" Text="<%$ Resources:NewEmployer %>" /> <a href="/en/UI/Company/NewCompanyRegister.aspx"><asp:Localize runat="server" Text="<%$ Resources:Register %>" /></a></p>
<asp:Literal ID="ltlStyleSheetLink" runat="server" />
</form>
</body>
</html>
