<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Admin.CompanyRegistration.CreateCompanyUser" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server" action="CreateCompanyUser.aspx">
<h1>Create the company's user</h1>
<p>Company: <%= HttpUtility.HtmlEncode(Item("companyname")) %> <%= HttpUtility.HtmlEncode(Item("division")) %></p>
<p>Address: <%= HttpUtility.HtmlEncode(Item("address")) %>, <%= HttpUtility.HtmlEncode(Item("city")) %>, <%= HttpUtility.HtmlEncode(Item("state")) %>, <%= HttpUtility.HtmlEncode(Item("country")) %> <%= HttpUtility.HtmlEncode(Item("zipcode")) %></p>
<p>Phone: <%= HttpUtility.HtmlEncode(Item("phone")) %> Fax: <%= HttpUtility.HtmlEncode(Item("fax")) %></p>
<p>First name: <asp:TextBox ID="txtFName" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtFName" ErrorMessage="Required" /></p>
<p>Middle name: <asp:TextBox ID="txtMname" runat="server" /></p>
<p>Last name: <asp:TextBox ID="txtLname" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtLname" ErrorMessage="Required" /></p>
<p>E-mail (login name): <asp:TextBox ID="txtEmail" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtEmail" ErrorMessage="Required" /><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="[^@\s]+@[^@\s]+\.[A-Za-z]{2,}" ErrorMessage="Not an e-mail address" /></p>
<p>Password: <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /><asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtPassword" ErrorMessage="Required" /></p>
<p>Confirm password: <asp:TextBox ID="txtConfirmpass" runat="server" TextMode="Password" /><asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtConfirmpass" ControlToCompare="txtPassword" ErrorMessage="Passwords differ" /></p>
<asp:Button ID="btnCreate" runat="server" Text="Create company and user" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblException" runat="server" />
</form>
</body>
</html>
