<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Company.RetrieveCompanyPassword" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<h2><asp:Localize runat="server" Text="<%$ Resources:Title %>" /></h2>
<asp:Label ID="lblMsg" runat="server" />
<asp:Localize runat="server" Text="<%$ Resources:Email %>" /> <asp:TextBox ID="txtLoginEmail" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtLoginEmail" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtLoginEmail" ValidationExpression="[^@\s]+@[^@\s]+\.[A-Za-z]{2,}" ErrorMessage="*" />
<asp:Button ID="btnSubmit" runat="server" Text="<%$ Resources:Submit %>" />
</form>
</body>
</html>
