<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Company.AccountInformation" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="dyn" Namespace="UI.UserControls" Assembly="BrilaBex" %>
<%@ Register TagPrefix="sdl" Namespace="scirecdotnet.Web.DropDownLists" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server" enctype="multipart/form-data">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Account Information
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtDivision" ErrorMessage="*" />
Division: <asp:TextBox ID="txtDivision" runat="server" />
Address: <asp:TextBox ID="txtAddress" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtAddress" ErrorMessage="*" />
<asp:TextBox ID="txtAddress1" runat="server" />
<asp:TextBox ID="txtAddress2" runat="server" />
City: <asp:TextBox ID="txtCity" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtCity" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtZip" ValidationExpression="\d*" ErrorMessage="*" />
Zip code: <asp:TextBox ID="txtZip" runat="server" />
Phone (country code, area code, number, extension): <asp:TextBox ID="txtPh1" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtPh1" ValidationExpression="\d*" ErrorMessage="*" />
<asp:TextBox ID="txtPh2" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtPh2" ValidationExpression="\d*" ErrorMessage="*" />
<asp:TextBox ID="txtPh3" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtPh3" ValidationExpression="\d*" ErrorMessage="*" />
<asp:TextBox ID="txtExt" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="txtExt" ValidationExpression="\d*" ErrorMessage="*" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtPh1" ErrorMessage="*" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="txtPh3" ErrorMessage="*" />
Fax (country code, area code, number): <asp:TextBox ID="txtFax1" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator7" runat="server" ControlToValidate="txtFax1" ValidationExpression="\d*" ErrorMessage="*" />
<asp:TextBox ID="txtFax2" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator8" runat="server" ControlToValidate="txtFax2" ValidationExpression="\d*" ErrorMessage="*" />
<asp:TextBox ID="txtFax3" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator9" runat="server" ControlToValidate="txtFax3" ValidationExpression="\d*" ErrorMessage="*" />
<asp:Button ID="btnNext" runat="server" Text="Next" />
<asp:Label ID="lblUniquecompany" runat="server" />
Country: <sdl:WebDropDownList_CountryMaster ID="cmbCountry" runat="server" AutoPostBack="true" />
Province: <sdl:WebDropDownList_ProvinceMaster ID="cmbStates" runat="server" />
<asp:Label ID="lblException" runat="server" />
<asp:Label ID="lblmessages" runat="server" />
<asp:Panel ID="pnlNext" runat="server" />
<asp:Button ID="btnUpdate" runat="server" Text="Update" />
<asp:Button ID="btnUpdate2" runat="server" Text="Save mail language" OnClick="btnUpdate2_Click" CausesValidation="false" />
<asp:Panel ID="pnlUpdate" runat="server" />
Company description: <asp:TextBox ID="txtCompanyDescription" runat="server" />
<asp:Button ID="btnBrowse" runat="server" Text="Browse" />
Logo file: <input type="file" id="txtLogo" runat="server" />
Mini logo file: <input type="file" id="txtMiniLogo" runat="server" />
<asp:Panel ID="pnlCompanyUser" runat="server" />
<asp:Panel ID="pnlAdminUser" runat="server" />
<asp:Image ID="logoImage" runat="server" />
<dyn:DynamicImage ID="dynamicImage" runat="server" Visible="false" />
<dyn:DynamicImage ID="minidynamicImage" runat="server" Visible="false" />
<dyn:DynamicImage ID="dynamicImage2" runat="server" Visible="false" />
<asp:Label ID="lblMessage" runat="server" />
<asp:CustomValidator ID="IncorrectSpecs" runat="server" ErrorMessage="The logo must be a GIF of at most 10 KB and 120x120 pixels." />
<asp:CustomValidator ID="IncorrectMiniSpecs" runat="server" ErrorMessage="The mini logo must be a GIF at most 50 pixels wide." />
<asp:RegularExpressionValidator ID="RegularexpressionvalidatortxtPh1" runat="server" ControlToValidate="txtPh1" ValidationExpression="\d*" ErrorMessage="*" />
Company size: <asp:DropDownList ID="rdoListComSize" runat="server"><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem></asp:DropDownList>
Environment of the organisation: <asp:DropDownList ID="rdoListOrganizEnviron" runat="server"><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem></asp:DropDownList>
Stage of the organisation: <asp:DropDownList ID="rdoListOrganizStage" runat="server"><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem></asp:DropDownList>
Style of the organisation: <asp:DropDownList ID="rdoListOrganizStyle" runat="server"><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem></asp:DropDownList>
Coverage: <asp:DropDownList ID="rdoListCoverage" runat="server"><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem></asp:DropDownList>
Type of industry: <asp:DropDownList ID="rdoListIndustryType" runat="server"><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem></asp:DropDownList>
Mail language: <asp:DropDownList ID="ddnMailLanguagelist" runat="server"><asp:ListItem Value="0">-</asp:ListItem><asp:ListItem Value="en-US">English</asp:ListItem><asp:ListItem Value="zh-CN">中文</asp:ListItem></asp:DropDownList>
<asp:Label ID="lblCompanyname" runat="server" />
Company name: <asp:TextBox ID="txtCompanyname" runat="server" />
<asp:Label ID="lblCompanyName1" runat="server" />
<asp:Label ID="lblDescription" runat="server" />
First name: <asp:TextBox ID="txtFName" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator5" runat="server" ControlToValidate="txtFName" ErrorMessage="*" />
Middle name: <asp:TextBox ID="txtMname" runat="server" />
Last name: <asp:TextBox ID="txtLname" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator7" runat="server" ControlToValidate="txtLname" ErrorMessage="*" />
E-mail: <asp:TextBox ID="txtEmail" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator9" runat="server" ControlToValidate="txtEmail" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="Regularexpressionvalidator2" runat="server" ControlToValidate="txtEmail" ValidationExpression="[^@\s]+@[^@\s]+\.[A-Za-z]{2,}" ErrorMessage="*" />
Password: <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator10" runat="server" ControlToValidate="txtPassword" ErrorMessage="*" />
Confirm password: <asp:TextBox ID="txtConfirmpass" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator11" runat="server" ControlToValidate="txtConfirmpass" ErrorMessage="*" />
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtConfirmpass" ControlToCompare="txtPassword" ErrorMessage="*" />
<asp:Button ID="Button1" runat="server" Text="Button1" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="lblAdminPeople" runat="server" />
<input type="hidden" id="hiddenCompanySid" runat="server" />
<input type="hidden" id="hdCompanyUserSid" runat="server" />
<asp:CustomValidator ID="provinceListValidator" runat="server" ErrorMessage="*" />
Mobile: <asp:TextBox ID="txtMob" runat="server" />
Blind ad name: <asp:TextBox ID="txtBlindAdName" runat="server" />
Registration number: <asp:TextBox ID="txtRegNo" runat="server" />
Number of job postings: <asp:TextBox ID="txtPostingNo" runat="server" />
Website: <asp:TextBox ID="txtWebsite" runat="server" />
Contact name: <asp:TextBox ID="txtContactName" runat="server" />
Position title: <asp:TextBox ID="txtPositionTitle" runat="server" />
Contact e-mail: <asp:TextBox ID="txtContactEmail" runat="server" />
<asp:GridView ID="PostingStatusGridView" runat="server" AutoGenerateColumns="true" />
<asp:Panel ID="pnlPostingStatus" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
