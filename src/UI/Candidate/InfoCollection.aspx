<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.Candidate.InfoCollection" %>
<%@ Register TagPrefix="uc" TagName="Template_Bottom" Src="~/UI/Templates/Template_Bottom.ascx" %>
<%@ Register TagPrefix="uc" TagName="Template_Top" Src="~/UI/Templates/Template_Top.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="form1" runat="server">
<uc:Template_Top ID="Template_Top1" runat="server" />
<h2>Request a sample CV</h2> <a href="<%= englishURL %>">English</a> <a href="<%= chineseURL %>">中文</a>
<asp:Localize ID="resources1" runat="server" />
<asp:ValidationSummary ID="ValidationSummary2" runat="server" />
<asp:Label ID="lblException" runat="server" />
Name (first, middle, last): <asp:TextBox ID="txtFirstName" runat="server" />
<asp:TextBox ID="txtMiddleName" runat="server" />
<asp:TextBox ID="txtLastName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtFirstName" ErrorMessage="*" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtLastName" ErrorMessage="*" />
<asp:CustomValidator ID="CustomValidatorName" runat="server" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="revCheckFirstName" runat="server" ControlToValidate="txtFirstName" ValidationExpression="[^<>]*" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="revCheckMiddleName" runat="server" ControlToValidate="txtMiddleName" ValidationExpression="[^<>]*" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="rgvCheckLastName" runat="server" ControlToValidate="txtLastName" ValidationExpression="[^<>]*" ErrorMessage="*" />
E-mail: <asp:TextBox ID="txtContactEmail" runat="server" />
<asp:RequiredFieldValidator ID="vldContactEmail" runat="server" ControlToValidate="txtContactEmail" ErrorMessage="Enter your e-mail address." EnableClientScript="false" />
<asp:CustomValidator ID="CustomValidatorEmail" runat="server" ControlToValidate="txtContactEmail" OnServerValidate="CheckEmail" ErrorMessage="This e-mail address belongs to an employer." />
<asp:CustomValidator ID="CustomValidatorFormat" runat="server" ControlToValidate="txtContactEmail" OnServerValidate="CheckEmailFormat" ErrorMessage="Enter a valid e-mail address." />
<asp:RegularExpressionValidator ID="vldCheckEmail" runat="server" ControlToValidate="txtContactEmail" ValidationExpression="\S+@\S+\.\S+" ErrorMessage="*" />
Industry: <asp:DropDownList ID="ddnInd" runat="server" />
<asp:CustomValidator ID="Customvalidator2" runat="server" ErrorMessage="*" />
Function: <asp:DropDownList ID="ddnMgm" runat="server" />
<asp:CustomValidator ID="Customvalidator1" runat="server" ErrorMessage="*" />
<asp:Button ID="btnSave" runat="server" Text="Send me a sample CV" OnClick="btnSave_Click" />
<uc:Template_Bottom ID="Template_Bottom1" runat="server" />
</form>
</body>
</html>
