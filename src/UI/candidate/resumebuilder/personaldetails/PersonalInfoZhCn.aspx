<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.PersonalInfoZhCn" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="sdl" Namespace="scirecdotnet.Web.DropDownLists" Assembly="BrilaBex" %>
<%@ Register TagPrefix="slb" Namespace="scirecdotnet.Web.ListBoxes" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="Language" Src="~/UI/UserControls/Language.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">个人信息</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:DropDownList ID="ddnIndustryList" runat="server" />
<asp:DropDownList ID="ddnJobFunction" runat="server" />
<asp:DropDownList ID="ddnMailLanguagelist" runat="server"><asp:ListItem Value="0" Text="-- Select --" /><asp:ListItem Value="en-US" Text="English" /><asp:ListItem Value="zh-CN" Text="中文" /></asp:DropDownList>
<asp:Label ID="lblmessages" runat="server" />
<asp:Image ID="imgQuestion" runat="server" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:TextBox ID="txtFname" runat="server" />
<asp:TextBox ID="txtFnameZhCn" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtFname" ErrorMessage="Please enter your first name" />
<asp:TextBox ID="txtLname" runat="server" />
<asp:TextBox ID="txtLnameZhCn" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtLname" ErrorMessage="Please enter your last name" />
<asp:TextBox ID="txtHomeaddress1" runat="server" />
<asp:TextBox ID="txtHomeaddress1ZhCn" runat="server" />
<asp:TextBox ID="txtHomeaddress2" runat="server" />
<asp:TextBox ID="txtHomeaddress2ZhCn" runat="server" />
<asp:TextBox ID="txtCity" runat="server" />
<asp:TextBox ID="txtCityZhCn" runat="server" />
<sdl:WebDropDownList_ProvinceMaster ID="cmbState" runat="server" />
<asp:TextBox ID="txtZipcode" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="txtCity" ErrorMessage="Please enter your city" />
<sdl:WebDropDownList_PhoneTypeMaster ID="cmbHome" runat="server" />
<asp:TextBox ID="txtHomecountrycode" runat="server" />
<asp:TextBox ID="txtHomeareacode" runat="server" />
<asp:TextBox ID="txtHomenumber" runat="server" />
<asp:TextBox ID="txtHomeext" runat="server" />
<asp:RegularExpressionValidator ID="Regularexpressionvalidator5" runat="server" ControlToValidate="txtHomenumber" ValidationExpression="^\d*$" ErrorMessage="*" />
<sdl:WebDropDownList_PhoneTypeMaster ID="cmbFaxNo" runat="server" />
<asp:TextBox ID="txtFaxcountrycode" runat="server" />
<asp:TextBox ID="txtFaxareacode" runat="server" />
<asp:TextBox ID="txtFaxnumber" runat="server" />
<asp:TextBox ID="txtFaxext" runat="server" />
<sdl:WebDropDownList_PhoneTypeMaster ID="cmbMobile" runat="server" />
<asp:TextBox ID="txtMobilecountrycode" runat="server" />
<asp:TextBox ID="txtMobileareacode" runat="server" />
<asp:TextBox ID="txtMobilenumber" runat="server" />
<asp:TextBox ID="txtMobileext" runat="server" />
<sdl:WebDropDownList_PhoneTypeMaster ID="cmbWork" runat="server" />
<asp:TextBox ID="txtWorkcountrycode" runat="server" />
<asp:TextBox ID="txtWorkareacode" runat="server" />
<asp:TextBox ID="txtWorknumber" runat="server" />
<asp:TextBox ID="txtWorkext" runat="server" />
<asp:TextBox ID="txtEmail" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="txtEmail" ErrorMessage="Please enter your e-mail address" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtEmail" ValidationExpression="^[\w.+-]+@[\w-]+(\.[\w-]+)+$" ErrorMessage="Please enter a valid e-mail address" />
<asp:TextBox ID="txtBirthmonth" runat="server" />
<asp:TextBox ID="txtBirthday" runat="server" />
<asp:TextBox ID="txtBirthyear" runat="server" />
<asp:TextBox ID="cmbBirthcountry" runat="server" />
<asp:TextBox ID="cmbBirthState" runat="server" />
<sdl:WebDropDownList_EthnicityMaster ID="cmbEthnicity" runat="server" />
<asp:TextBox ID="txtNationality" runat="server" />
<asp:TextBox ID="txtCitizenship" runat="server" />
<asp:Button ID="btnNext" runat="server" Text="Next" />
<sdl:WebDropDownList_CountryMaster ID="cmbCountry" runat="server" AutoPostBack="true" />
<asp:CustomValidator ID="birthDateValidator" runat="server" ErrorMessage="Please enter a valid birth date" />
<asp:CustomValidator ID="phoneValidator" runat="server" ErrorMessage="Please enter at least one phone number with its country code" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtHomecountrycode" ValidationExpression="^\d*$" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtHomeareacode" ValidationExpression="^\d*$" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="txtHomeext" ValidationExpression="^\d*$" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator7" runat="server" ControlToValidate="txtFaxcountrycode" ValidationExpression="^\d*$" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator8" runat="server" ControlToValidate="txtFaxareacode" ValidationExpression="^\d*$" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator9" runat="server" ControlToValidate="txtFaxnumber" ValidationExpression="^\d*$" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator10" runat="server" ControlToValidate="txtFaxext" ValidationExpression="^\d*$" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator11" runat="server" ControlToValidate="txtMobilecountrycode" ValidationExpression="^\d*$" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator12" runat="server" ControlToValidate="txtMobileareacode" ValidationExpression="^\d*$" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator13" runat="server" ControlToValidate="txtMobilenumber" ValidationExpression="^\d*$" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator14" runat="server" ControlToValidate="txtMobileext" ValidationExpression="^\d*$" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator15" runat="server" ControlToValidate="txtWorkcountrycode" ValidationExpression="^\d*$" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator16" runat="server" ControlToValidate="txtWorkareacode" ValidationExpression="^\d*$" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator17" runat="server" ControlToValidate="txtWorknumber" ValidationExpression="^\d*$" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator18" runat="server" ControlToValidate="txtWorkext" ValidationExpression="^\d*$" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator19" runat="server" ControlToValidate="txtZipcode" ValidationExpression="^\d*$" ErrorMessage="*" />
<asp:TextBox ID="txtHideCompanyName" runat="server" />
<input type="hidden" id="candidateDialects" runat="server" />
<asp:CustomValidator ID="CustomValidatorEmail" runat="server" ErrorMessage="This e-mail address is used by another candidate" />
<asp:CustomValidator ID="provinceListValidator" runat="server" ErrorMessage="*" />
<uc:Language ID="language" runat="server" />
<asp:CustomValidator ID="customValidatorAspiredLocation" runat="server" ErrorMessage="Please choose the provinces you wish to work in" />
<slb:WebListBox_CountryMaster ID="lstCountrytowork" runat="server" AutoPostBack="true" />
<asp:ListBox ID="CityListBox1" runat="server" />
<asp:ListBox ID="lstSelectedprovinces" runat="server" />
<input type="hidden" id="hdSelectedprovinces" runat="server" />
<input type="hidden" name="hdSelectedprovinces" />
<input type="hidden" name="candidateDialects" />
<img id="Img1" runat="server" src="~/UI/Images/question14x14.gif" alt="" />
<img id="Img2" runat="server" src="~/UI/Images/question14x14.gif" alt="" />
<asp:PlaceHolder ID="plhRewardTxt" runat="server" />
<asp:CustomValidator ID="ValidatorYear" runat="server" ErrorMessage="*" OnServerValidate="ValidatorYear_ServerValidate" />
<asp:CustomValidator ID="ValidatorMonth" runat="server" ErrorMessage="*" OnServerValidate="ValidatorMonth_ServerValidate" />
<asp:CustomValidator ID="ValidatorDay" runat="server" ErrorMessage="*" OnServerValidate="ValidatorDay_ServerValidate" />
<asp:Label ID="errormessage" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
