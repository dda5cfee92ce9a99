<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.CompanyUserAccount" %>
<asp:Panel ID="palMain" runat="server" />
<asp:Panel ID="plRegistration" runat="server" />
<asp:Localize ID="Localize1" runat="server" />
<asp:Localize ID="Localize2" runat="server" />
<asp:Localize ID="Localize3" runat="server" />
<asp:Panel ID="plReject" runat="server" />
<asp:Localize ID="Localize43" runat="server" />
<asp:Localize ID="Localize45" runat="server" />
<asp:Localize ID="Localize46" runat="server" />
<asp:Panel ID="plAccept" runat="server" />
<asp:Localize ID="Localize44" runat="server" />
<asp:Localize ID="Localize47" runat="server" />
<asp:ValidationSummary ID="ValidationSummary2" runat="server" />
<asp:Label ID="lblException" runat="server" />
<asp:Localize ID="Localize4" runat="server" />
<asp:Localize ID="Localize5" runat="server" />
<asp:Localize ID="Localize6" runat="server" />
<asp:Localize ID="Localize7" runat="server" />
<asp:Localize ID="Localize8" runat="server" />
<asp:Localize ID="Localize9" runat="server" />
<asp:Localize ID="Localize10" runat="server" />
<asp:Localize ID="Localize11" runat="server" />
<asp:Localize ID="Localize12" runat="server" />
<asp:TextBox ID="txtCompanyName" runat="server" />
<asp:RequiredFieldValidator ID="vldCompanyName" runat="server" ControlToValidate="txtCompanyName" ErrorMessage="*" />
<asp:Localize ID="Localize13" runat="server" />
<asp:TextBox ID="txtAddress1" runat="server" />
<asp:Localize ID="Localize14" runat="server" />
<asp:RequiredFieldValidator ID="Address1Validator" runat="server" ControlToValidate="txtAddress1" ErrorMessage="*" />
<asp:TextBox ID="txtAddress2" runat="server" />
<asp:Localize ID="Localize15" runat="server" />
<asp:TextBox ID="txtAddress3" runat="server" />
<asp:Localize ID="Localize16" runat="server" />
<asp:Localize ID="Localize17" runat="server" />
<asp:TextBox ID="txtCompanyWebsite" runat="server" />
<asp:Localize ID="Localize18" runat="server" />
<asp:TextBox ID="txtBussnessRegistration" runat="server" />
<asp:RequiredFieldValidator ID="vldBussnessRegistration" runat="server" ControlToValidate="txtBussnessRegistration" ErrorMessage="*" />
<asp:Localize ID="Localize19" runat="server" />
<asp:Localize ID="Localize20" runat="server" />
<asp:Localize ID="Localize21" runat="server" />
<asp:Localize ID="Localize22" runat="server" />
<asp:Localize ID="Localize23" runat="server" />
<asp:TextBox ID="txtFirstName" runat="server" />
<asp:TextBox ID="txtMiddleName" runat="server" />
<asp:TextBox ID="txtLastName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtLastName" ErrorMessage="*" />
<asp:CustomValidator ID="CustomValidatorName" runat="server" ErrorMessage="*" />
<asp:Localize ID="Localize24" runat="server" />
<asp:TextBox ID="txtContactEmail" runat="server" />
<asp:RequiredFieldValidator ID="vldContactEmail" runat="server" ControlToValidate="txtContactEmail" ErrorMessage="*" />
<asp:CustomValidator ID="CustomValidatorEmail" runat="server" ErrorMessage="This e-mail is already registered." OnServerValidate="CheckEmail" />
<asp:CustomValidator ID="CustomValidatorFormat" runat="server" ErrorMessage="Invalid e-mail." OnServerValidate="CheckEmailFormat" />
<asp:Localize ID="Localize25" runat="server" />
<asp:Localize ID="Localize26" runat="server" />
<asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtPassword" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtPassword" ValidationExpression=".{6,}" ErrorMessage="*" />
<asp:Localize ID="Localize27" runat="server" />
<asp:Localize ID="Localize28" runat="server" />
<asp:TextBox ID="txtRePassword" runat="server" TextMode="Password" />
<asp:Label ID="lblPassword" runat="server" />
<asp:CustomValidator ID="CustomValidatorPassword" runat="server" ErrorMessage="Passwords differ." OnServerValidate="CheckPassword" />
<asp:Localize ID="Localize29" runat="server" />
<asp:TextBox ID="txtCountryCode" runat="server" />
<asp:TextBox ID="txtAreaCode" runat="server" />
<asp:TextBox ID="txtPhoneNumber" runat="server" />
<asp:TextBox ID="txtExt" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtCountryCode" ErrorMessage="*" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtPhoneNumber" ErrorMessage="*" />
<asp:CustomValidator ID="CustomValidatorPhone" runat="server" ErrorMessage="*" />
<asp:Localize ID="Localize30" runat="server" />
<asp:Panel ID="Panel1" runat="server" />
<asp:Localize ID="Localize48" runat="server" />
<asp:Localize ID="Localize56" runat="server" />
<asp:Localize ID="Localize53" runat="server" />
<asp:DropDownList ID="ddnMailLanguagelist" runat="server"><asp:ListItem Value="0">-</asp:ListItem><asp:ListItem Value="en-US">English</asp:ListItem><asp:ListItem Value="zh-CN">中文</asp:ListItem></asp:DropDownList>
<asp:CustomValidator ID="Customvalidator4" runat="server" ErrorMessage="Choose a mail language." OnServerValidate="ValidateMailLanguage" />
<asp:Panel ID="plUserAgreement" runat="server" />
<asp:Localize ID="Localize31" runat="server" />
<asp:Localize ID="Localize32" runat="server" />
<asp:Localize ID="Localize33" runat="server" />
<asp:CheckBox ID="chkAgreement" runat="server" />
<asp:CustomValidator ID="CustomValidatorAgree" runat="server" ErrorMessage="Accept the agreement." OnServerValidate="CheckAgreement" />
<asp:PlaceHolder ID="plhRewardTxt" runat="server" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="false" OnClick="Cancel_Click" />
<asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="Submit_Click" />
<asp:Panel ID="palConfirm" runat="server" />
<asp:Localize ID="Localize35" runat="server" />
<asp:Localize ID="Localize42" runat="server" />
<asp:Localize ID="Localize34" runat="server" />
<asp:Label ID="lblComapnyName" runat="server" />
<asp:Localize ID="Localize36" runat="server" />
<asp:Label ID="lblAddress" runat="server" />
<asp:Localize ID="Localize37" runat="server" />
<asp:Label ID="lblCompanyWebsite" runat="server" />
<asp:Localize ID="Localize41" runat="server" />
<asp:Label ID="lblRegNo" runat="server" />
<asp:Localize ID="Localize38" runat="server" />
<asp:Label ID="lblContactName" runat="server" />
<asp:Localize ID="Localize39" runat="server" />
<asp:Label ID="lblContactEmail" runat="server" />
<asp:Localize ID="Localize40" runat="server" />
<asp:Label ID="lblPhoneNumber" runat="server" />
<asp:Button ID="btnEdit" runat="server" Text="Edit" CausesValidation="false" OnClick="btnEdit_Click" />
<asp:Button ID="btnAccept" runat="server" Text="Accept" CausesValidation="false" OnClick="btnAccept_Click" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtFirstName" ErrorMessage="*" />
