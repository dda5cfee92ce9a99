<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.Company.CreateCompanyUser" %>
<%@ Register TagPrefix="uc" TagName="Template_Bottom" Src="~/UI/Templates/Template_Bottom.ascx" %>
<%@ Register TagPrefix="uc" TagName="Template_Top" Src="~/UI/Templates/Template_Top.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<uc:Template_Top ID="Template_Top1" runat="server" />
<asp:Localize ID="resources1" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblException" runat="server" />
<asp:TextBox ID="txtFName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtFName" ErrorMessage="*" />
<asp:TextBox ID="txtMname" runat="server" />
<asp:TextBox ID="txtLname" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator7" runat="server" ControlToValidate="txtFName" ErrorMessage="*" />
<asp:TextBox ID="txtEmail" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtFName" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtFName" ErrorMessage="*" />
<asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtFName" ErrorMessage="*" />
<asp:TextBox ID="txtConfirmpass" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtFName" ErrorMessage="*" />
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtConfirmpass" ErrorMessage="*" />
<asp:CheckBox ID="chkAdmin" runat="server" />
<asp:DropDownList ID="ddnUserType" runat="server" />
<asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" />
<uc:Template_Bottom ID="Template_Bottom1" runat="server" />
</form>
</body>
</html>
