<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.CompanyUserAccount" %>
<asp:Panel ID="palMain" runat="server">
<asp:Panel ID="plRegistration" runat="server">
<h2><asp:Localize ID="Localize1" runat="server" Text="<%$ Resources:Localize1 %>" /></h2>
<p><asp:Localize ID="Localize2" runat="server" Text="<%$ Resources:Localize2 %>" /> <asp:Localize ID="Localize3" runat="server" Text="<%$ Resources:Localize3 %>" /></p>
</asp:Panel>
<asp:Panel ID="plReject" runat="server" Visible="false">
<p><asp:Localize ID="Localize43" runat="server" Text="<%$ Resources:Localize43 %>" /> <asp:Localize ID="Localize45" runat="server" Text="<%$ Resources:Localize45 %>" /> <asp:Localize ID="Localize46" runat="server" Text="<%$ Resources:Localize46 %>" /></p>
</asp:Panel>
<asp:Panel ID="plAccept" runat="server" Visible="false">
<p><asp:Localize ID="Localize44" runat="server" Text="<%$ Resources:Localize44 %>" /> <asp:Localize ID="Localize47" runat="server" Text="<%$ Resources:Localize47 %>" /></p>
</asp:Panel>
<asp:ValidationSummary ID="ValidationSummary2" runat="server" />
<asp:Label ID="lblException" runat="server" />
<h3><asp:Localize ID="Localize4" runat="server" Text="<%$ Resources:Localize4 %>" /></h3>
<p><asp:Localize ID="Localize5" runat="server" Text="<%$ Resources:Localize5 %>" /></p>
<div><asp:Localize ID="Localize12" runat="server" Text="<%$ Resources:Localize12 %>" /> <asp:TextBox ID="txtCompanyName" runat="server" />
<asp:RequiredFieldValidator ID="vldCompanyName" runat="server" ControlToValidate="txtCompanyName" ErrorMessage="*" /></div>
<div><asp:Localize ID="Localize13" runat="server" Text="<%$ Resources:Localize13 %>" /> <asp:TextBox ID="txtAddress1" runat="server" /> <asp:Localize ID="Localize14" runat="server" Text="<%$ Resources:Localize14 %>" />
<asp:RequiredFieldValidator ID="Address1Validator" runat="server" ControlToValidate="txtAddress1" ErrorMessage="*" /></div>
<div><asp:Localize ID="Localize6" runat="server" Text="<%$ Resources:Localize6 %>" /> <asp:TextBox ID="txtAddress2" runat="server" /> <asp:Localize ID="Localize15" runat="server" Text="<%$ Resources:Localize15 %>" /></div>
<div><asp:Localize ID="Localize7" runat="server" Text="<%$ Resources:Localize7 %>" /> <asp:TextBox ID="txtAddress3" runat="server" /> <asp:Localize ID="Localize16" runat="server" Text="<%$ Resources:Localize16 %>" /></div>
<div><asp:Localize ID="Localize17" runat="server" Text="<%$ Resources:Localize17 %>" /> <asp:TextBox ID="txtCompanyWebsite" runat="server" /> <asp:Localize ID="Localize8" runat="server" Text="<%$ Resources:Localize8 %>" /></div>
<div><asp:Localize ID="Localize18" runat="server" Text="<%$ Resources:Localize18 %>" /> <asp:TextBox ID="txtBussnessRegistration" runat="server" />
<asp:RequiredFieldValidator ID="vldBussnessRegistration" runat="server" ControlToValidate="txtBussnessRegistration" ErrorMessage="*" /></div>
<h3><asp:Localize ID="Localize19" runat="server" Text="<%$ Resources:Localize19 %>" /></h3>
<p><asp:Localize ID="Localize20" runat="server" Text="<%$ Resources:Localize20 %>" /></p>
<div><asp:Localize ID="Localize21" runat="server" Text="<%$ Resources:Localize21 %>" /> <asp:TextBox ID="txtFirstName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtFirstName" ErrorMessage="*" /></div>
<div><asp:Localize ID="Localize22" runat="server" Text="<%$ Resources:Localize22 %>" /> <asp:TextBox ID="txtMiddleName" runat="server" /></div>
<div><asp:Localize ID="Localize23" runat="server" Text="<%$ Resources:Localize23 %>" /> <asp:TextBox ID="txtLastName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtLastName" ErrorMessage="*" />
<asp:CustomValidator ID="CustomValidatorName" runat="server" ErrorMessage="*" /></div>
<div><asp:Localize ID="Localize24" runat="server" Text="<%$ Resources:Localize24 %>" /> <asp:TextBox ID="txtContactEmail" runat="server" /> <asp:Localize ID="Localize9" runat="server" Text="<%$ Resources:Localize9 %>" />
<asp:RequiredFieldValidator ID="vldContactEmail" runat="server" ControlToValidate="txtContactEmail" ErrorMessage="*" />
<asp:CustomValidator ID="CustomValidatorEmail" runat="server" ErrorMessage="This e-mail is already registered." OnServerValidate="CheckEmail" />
<asp:CustomValidator ID="CustomValidatorFormat" runat="server" ErrorMessage="Invalid e-mail." OnServerValidate="CheckEmailFormat" /></div>
<div><asp:Localize ID="Localize25" runat="server" Text="<%$ Resources:Localize25 %>" /> <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /> <asp:Localize ID="Localize26" runat="server" Text="<%$ Resources:Localize26 %>" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtPassword" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtPassword" ValidationExpression=".{6,}" ErrorMessage="*" /></div>
<div><asp:Localize ID="Localize27" runat="server" Text="<%$ Resources:Localize27 %>" /> <asp:TextBox ID="txtRePassword" runat="server" TextMode="Password" /> <asp:Localize ID="Localize28" runat="server" Text="<%$ Resources:Localize28 %>" />
<asp:CustomValidator ID="CustomValidatorPassword" runat="server" ErrorMessage="Passwords differ." OnServerValidate="CheckPassword" /></div>
<div><asp:Localize ID="Localize29" runat="server" Text="<%$ Resources:Localize29 %>" />
<asp:Localize ID="Localize10" runat="server" Text="<%$ Resources:Localize10 %>" /> <asp:TextBox ID="txtCountryCode" runat="server" />
<asp:Localize ID="Localize11" runat="server" Text="<%$ Resources:Localize11 %>" /> <asp:TextBox ID="txtAreaCode" runat="server" />
<asp:Localize ID="Localize30" runat="server" Text="<%$ Resources:Localize30 %>" /> <asp:TextBox ID="txtPhoneNumber" runat="server" />
<asp:Localize ID="Localize56" runat="server" Text="<%$ Resources:Localize56 %>" /> <asp:TextBox ID="txtExt" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtCountryCode" ErrorMessage="*" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtPhoneNumber" ErrorMessage="*" />
<asp:CustomValidator ID="CustomValidatorPhone" runat="server" ErrorMessage="*" /></div>
<asp:Panel ID="Panel1" runat="server">
<div><asp:Localize ID="Localize48" runat="server" Text="<%$ Resources:Localize48 %>" />
<asp:DropDownList ID="ddnMailLanguagelist" runat="server"><asp:ListItem Value="0">-</asp:ListItem><asp:ListItem Value="en-US">English</asp:ListItem><asp:ListItem Value="zh-CN">中文</asp:ListItem></asp:DropDownList>
<asp:Localize ID="Localize53" runat="server" Text="<%$ Resources:Localize53 %>" />
<asp:CustomValidator ID="Customvalidator4" runat="server" ErrorMessage="Choose a mail language." OnServerValidate="ValidateMailLanguage" /></div>
</asp:Panel>
<asp:Panel ID="plUserAgreement" runat="server">
<h3><asp:Localize ID="Localize31" runat="server" Text="<%$ Resources:Localize31 %>" /></h3>
<div><asp:CheckBox ID="chkAgreement" runat="server" /> <asp:Localize ID="Localize32" runat="server" Text="<%$ Resources:Localize32 %>" />
<a href="/en/UI/EmployerUserAgreement.aspx" target="_blank"><asp:Localize ID="Localize33" runat="server" Text="<%$ Resources:Localize33 %>" /></a>
<asp:CustomValidator ID="CustomValidatorAgree" runat="server" ErrorMessage="Accept the agreement." OnServerValidate="CheckAgreement" /></div>
</asp:Panel>
<asp:PlaceHolder ID="plhRewardTxt" runat="server" />
<div><asp:Button ID="btnCancel" runat="server" Text="<%$ Resources:btnCancel.Text %>" CausesValidation="false" OnClick="Cancel_Click" Visible="false" />
<asp:Button ID="btnSubmit" runat="server" Text="<%$ Resources:btnSubmit.Text %>" OnClick="Submit_Click" /></div>
</asp:Panel>
<asp:Panel ID="palConfirm" runat="server" Visible="false">
<h3><asp:Localize ID="Localize35" runat="server" Text="<%$ Resources:Localize35 %>" /></h3>
<p><asp:Localize ID="Localize42" runat="server" Text="<%$ Resources:Localize42 %>" /></p>
<div><asp:Localize ID="Localize34" runat="server" Text="<%$ Resources:Localize34 %>" /> <asp:Label ID="lblComapnyName" runat="server" /></div>
<div><asp:Localize ID="Localize36" runat="server" Text="<%$ Resources:Localize36 %>" /> <asp:Label ID="lblAddress" runat="server" /></div>
<div><asp:Localize ID="Localize37" runat="server" Text="<%$ Resources:Localize37 %>" /> <asp:Label ID="lblCompanyWebsite" runat="server" /></div>
<div><asp:Localize ID="Localize41" runat="server" Text="<%$ Resources:Localize41 %>" /> <asp:Label ID="lblRegNo" runat="server" /></div>
<div><asp:Localize ID="Localize38" runat="server" Text="<%$ Resources:Localize38 %>" /> <asp:Label ID="lblContactName" runat="server" /></div>
<div><asp:Localize ID="Localize39" runat="server" Text="<%$ Resources:Localize39 %>" /> <asp:Label ID="lblContactEmail" runat="server" /></div>
<div><asp:Localize ID="Localize40" runat="server" Text="<%$ Resources:Localize40 %>" /> <asp:Label ID="lblPhoneNumber" runat="server" /></div>
<asp:Label ID="lblPassword" runat="server" Visible="false" />
<div><asp:Button ID="btnEdit" runat="server" Text="<%$ Resources:btnEdit.Text %>" CausesValidation="false" OnClick="btnEdit_Click" />
<asp:Button ID="btnAccept" runat="server" Text="<%$ Resources:btnAccept.Text %>" CausesValidation="false" OnClick="btnAccept_Click" /></div>
</asp:Panel>
