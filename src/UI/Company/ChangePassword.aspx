<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.ChangePassword" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
Old password: <input type="text" id="oldPassword" runat="server" />
New password (at least 6 characters): <input type="password" id="newPassword1" runat="server" />
New password again: <input type="password" id="newPassword2" runat="server" />
<asp:Button ID="btnSave" runat="server" Text="Save" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" />
<asp:CustomValidator ID="validatePassword" runat="server" ErrorMessage="The old password is wrong." />
<asp:CompareValidator ID="comparePassword" runat="server" ControlToValidate="newPassword2" ControlToCompare="newPassword1" ErrorMessage="*" />
<asp:RequiredFieldValidator ID="requiredOldPassword" runat="server" ControlToValidate="oldPassword" ErrorMessage="*" />
<asp:RequiredFieldValidator ID="requiredNewPassword" runat="server" ControlToValidate="newPassword1" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="validateLength" runat="server" ControlToValidate="newPassword1" ValidationExpression=".{6,}" ErrorMessage="*" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:Label ID="message" runat="server" Text="Your password has been changed." />
</form>
</body>
</html>
