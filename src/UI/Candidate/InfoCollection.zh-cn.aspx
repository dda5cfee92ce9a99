<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.Candidate.InfoCollectionCN" %>
<%@ Register TagPrefix="sdl" Namespace="scirecdotnet.Web.DropDownLists" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="Template_Bottom" Src="~/UI/Templates/Template_Bottom.ascx" %>
<%@ Register TagPrefix="uc" TagName="Template_Top" Src="~/UI/Templates/Template_Top.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="form1" runat="server">
<uc:Template_Top ID="Template_Top1" runat="server" />
<h2>索取简历样本</h2> <a href="<%= englishURL %>">English</a> <a href="<%= chineseURL %>">中文</a>
<asp:Localize ID="resources1" runat="server" />
<asp:ValidationSummary ID="ValidationSummary2" runat="server" />
<asp:Label ID="lblException" runat="server" />
姓名（名、中间名、姓）：<asp:TextBox ID="txtFirstName" runat="server" />
<asp:TextBox ID="txtMiddleName" runat="server" />
<asp:TextBox ID="txtLastName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtFirstName" ErrorMessage="*" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtLastName" ErrorMessage="*" />
<asp:CustomValidator ID="CustomValidatorName" runat="server" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="rrevCheckFirstName" runat="server" ControlToValidate="txtFirstName" ValidationExpression="[^<>]*" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="revChenckLastName" runat="server" ControlToValidate="txtLastName" ValidationExpression="[^<>]*" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="revCheckMiddleName" runat="server" ControlToValidate="txtMiddleName" ValidationExpression="[^<>]*" ErrorMessage="*" />
电子邮件：<asp:TextBox ID="txtContactEmail" runat="server" />
<asp:RequiredFieldValidator ID="vldContactEmail" runat="server" ControlToValidate="txtContactEmail" ErrorMessage="Enter your e-mail address." EnableClientScript="false" />
<asp:CustomValidator ID="CustomValidatorEmail" runat="server" ControlToValidate="txtContactEmail" OnServerValidate="CheckEmail" ErrorMessage="This e-mail address belongs to an employer." />
<asp:CustomValidator ID="CustomValidatorFormat" runat="server" ControlToValidate="txtContactEmail" OnServerValidate="CheckEmailFormat" ErrorMessage="Enter a valid e-mail address." />
<asp:RegularExpressionValidator ID="lblCheckemail" runat="server" ControlToValidate="txtContactEmail" ValidationExpression="\S+@\S+\.\S+" ErrorMessage="*" />
行业：<asp:DropDownList ID="ddnInd" runat="server" />
<asp:CustomValidator ID="Customvalidator2" runat="server" ErrorMessage="*" />
职能：<asp:DropDownList ID="ddnMgm" runat="server" />
<asp:CustomValidator ID="Customvalidator1" runat="server" ErrorMessage="*" />
<asp:TextBox ID="txtYears" runat="server" Visible="false" />
<asp:DropDownList ID="ddnLev" runat="server" Visible="false" />
<asp:TextBox ID="txtSalary" runat="server" Visible="false" />
<sdl:WebDropDownList_DegreeMaster ID="cmbDegree" runat="server" Visible="false" />
<asp:Button ID="btnSave" runat="server" Text="给我发送简历样本" OnClick="btnSave_Click" />
<uc:Template_Bottom ID="Template_Bottom1" runat="server" />
</form>
</body>
</html>
