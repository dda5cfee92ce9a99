<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.Company.CreateCompanyUser" %>
<%@ Register TagPrefix="uc" TagName="Template_Bottom" Src="~/UI/Templates/Template_Bottom.ascx" %>
<%@ Register TagPrefix="uc" TagName="Template_Top" Src="~/UI/Templates/Template_Top.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<uc:Template_Top ID="Template_Top1" runat="server" />
<h2><asp:Localize ID="resources1" runat="server" Text="<%$ Resources:Title %>" /></h2>
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblException" runat="server" />
<div><asp:Localize runat="server" Text="<%$ Resources:FirstName %>" /> <asp:TextBox ID="txtFName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtFName" ErrorMessage="*" /></div>
<div><asp:Localize runat="server" Text="<%$ Resources:MiddleName %>" /> <asp:TextBox ID="txtMname" runat="server" /></div>
<div><asp:Localize runat="server" Text="<%$ Resources:LastName %>" /> <asp:TextBox ID="txtLname" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator7" runat="server" ControlToValidate="txtLname" ErrorMessage="*" /></div>
<div><asp:Localize runat="server" Text="<%$ Resources:Email %>" /> <asp:TextBox ID="txtEmail" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtEmail" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="[^@\s]+@[^@\s]+\.[A-Za-z]{2,}" ErrorMessage="*" /></div>
<div><asp:Localize runat="server" Text="<%$ Resources:Password %>" /> <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtPassword" ErrorMessage="*" /></div>
<div><asp:Localize runat="server" Text="<%$ Resources:ConfirmPassword %>" /> <asp:TextBox ID="txtConfirmpass" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtConfirmpass" ErrorMessage="*" />
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtConfirmpass" ControlToCompare="txtPassword" ErrorMessage="*" /></div>
<div><asp:CheckBox ID="chkAdmin" runat="server" /> <asp:Localize runat="server" Text="<%$ Resources:Admin %>" /></div>
<div><asp:Localize runat="server" Text="<%$ Resources:UserType %>" /> <asp:DropDownList ID="ddnUserType" runat="server" /></div>
<asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" />
<uc:Template_Bottom ID="Template_Bottom1" runat="server" />
</form>
</body>
</html>
