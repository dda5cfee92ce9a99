<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.CompanyAccountZhCn" %>
<%@ Register TagPrefix="bdl" Namespace="BrilaBex.Web.DropDownLists" Assembly="BrilaBex" %>
<asp:Localize ID="Localize2555" runat="server" Text="<%$ Resources:Localize2555 %>" />
<asp:Localize ID="Localize2666" runat="server" Text="<%$ Resources:Localize2666 %>" />
<asp:Label ID="lblUniquecompany" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblException" runat="server" />
<asp:Localize ID="Localize45" runat="server" Text="<%$ Resources:Localize45 %>" />
<asp:Localize ID="Localize50" runat="server" Text="<%$ Resources:Localize50 %>" />
<asp:Localize ID="Localize27" runat="server" Text="<%$ Resources:Localize27 %>" />
<asp:Localize ID="Localize28" runat="server" Text="<%$ Resources:Localize28 %>" />
<asp:Localize ID="Localize29" runat="server" Text="<%$ Resources:Localize29 %>" />
<asp:Localize ID="Localize43" runat="server" Text="<%$ Resources:Localize43 %>" />
<asp:Label ID="errormessage" runat="server" />
<asp:Panel ID="palUnAccepted" runat="server"><asp:Localize ID="Localize1" runat="server" Text="<%$ Resources:Localize1 %>" /></asp:Panel>
<asp:Panel ID="palAccepted" runat="server"><asp:Localize ID="Localize2" runat="server" Text="<%$ Resources:Localize2 %>" /></asp:Panel>
<asp:Localize ID="Localize30" runat="server" Text="<%$ Resources:Localize30 %>" />
<asp:Localize ID="Localize31" runat="server" Text="<%$ Resources:Localize31 %>" />
<asp:Localize ID="Localize3" runat="server" Text="<%$ Resources:Localize3 %>" />
<asp:Localize ID="Localize4" runat="server" Text="<%$ Resources:Localize4 %>" />
<asp:HiddenField ID="txtIsDeleted" runat="server" />
<asp:TextBox ID="txtCompanynameZhCn" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCompanynameZhCn" ErrorMessage="*" />
<asp:Localize ID="Localize5" runat="server" Text="<%$ Resources:Localize5 %>" />
<asp:TextBox ID="txtAddressZhCn" runat="server" />
<asp:TextBox ID="txtAddress1ZhCn" runat="server" />
<asp:TextBox ID="txtAddress2ZhCn" runat="server" />
<asp:Localize ID="Localize6" runat="server" Text="<%$ Resources:Localize6 %>" />
<asp:TextBox ID="txtWebsite" runat="server" />
<asp:Localize ID="Localize7" runat="server" Text="<%$ Resources:Localize7 %>" />
<asp:TextBox ID="txtRegNo" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtRegNo" ErrorMessage="*" />
<asp:Localize ID="Localize8" runat="server" Text="<%$ Resources:Localize8 %>" />
<asp:TextBox ID="txtBlindAdNameZhCn" runat="server" />
<asp:Localize ID="Localize9" runat="server" Text="<%$ Resources:Localize9 %>" />
<asp:TextBox ID="txtCompanyDescriptionZhCn" runat="server" />
<asp:Localize ID="Localize23" runat="server" Text="<%$ Resources:Localize23 %>" />
<asp:CustomValidator ID="IncorrectSpecs" runat="server" ErrorMessage="*" />
<asp:Localize ID="Localize10" runat="server" Text="<%$ Resources:Localize10 %>" />
<asp:Localize ID="Localize11" runat="server" Text="<%$ Resources:Localize11 %>" />
<asp:Localize ID="Localize12" runat="server" Text="<%$ Resources:Localize12 %>" />
<asp:Localize ID="Localize13" runat="server" Text="<%$ Resources:Localize13 %>" />
<input type="file" id="txtLogo" runat="server" />
<asp:PlaceHolder ID="plhMiniLogo" runat="server" />
<asp:Localize ID="Localize14" runat="server" Text="<%$ Resources:Localize14 %>" />
<asp:CustomValidator ID="IncorrectMiniSpecs" runat="server" ErrorMessage="*" />
<asp:Localize ID="Localize15" runat="server" Text="<%$ Resources:Localize15 %>" />
<asp:Localize ID="Localize16" runat="server" Text="<%$ Resources:Localize16 %>" />
<asp:Localize ID="Localize17" runat="server" Text="<%$ Resources:Localize17 %>" />
<asp:Localize ID="Localize18" runat="server" Text="<%$ Resources:Localize18 %>" />
<input type="file" id="txtMiniLogo" runat="server" />
<asp:Localize ID="Localize32" runat="server" Text="<%$ Resources:Localize32 %>" />
<asp:CheckBox ID="chkBold" runat="server" />
<asp:Localize ID="Localize33" runat="server" Text="<%$ Resources:Localize33 %>" />
<asp:CheckBox ID="chkColor" runat="server" />
<asp:Localize ID="Localize34" runat="server" Text="<%$ Resources:Localize34 %>" />
<asp:CheckBox ID="chkAvator" runat="server" />
<asp:Localize ID="Localize35" runat="server" Text="<%$ Resources:Localize35 %>" />
<asp:CheckBox ID="chkFlash" runat="server" />
<asp:Localize ID="Localize24" runat="server" Text="<%$ Resources:Localize24 %>" />
<asp:CustomValidator ID="IncorrectFlashSpecs" runat="server" ErrorMessage="*" />
<asp:Localize ID="Localize19" runat="server" Text="<%$ Resources:Localize19 %>" />
<asp:Localize ID="Localize20" runat="server" Text="<%$ Resources:Localize20 %>" />
<asp:Localize ID="Localize21" runat="server" Text="<%$ Resources:Localize21 %>" />
<asp:Localize ID="Localize22" runat="server" Text="<%$ Resources:Localize22 %>" />
<input type="file" id="txtFlash" runat="server" />
<asp:Localize ID="Localize36" runat="server" Text="<%$ Resources:Localize36 %>" />
<asp:Localize ID="Localize37" runat="server" Text="<%$ Resources:Localize37 %>" />
<asp:TextBox ID="txtDivision" runat="server" />
<asp:Localize ID="Localize38" runat="server" Text="<%$ Resources:Localize38 %>" />
<asp:TextBox ID="txtCity" runat="server" />
<asp:Localize ID="Localize39" runat="server" Text="<%$ Resources:Localize39 %>" />
<bdl:WebDropDownList_CountryMaster ID="cmbCountry" runat="server" OnSelectedIndexChanged="cmbCountry_SelectedIndexChanged" AutoPostBack="true" />
<asp:Localize ID="Localize40" runat="server" Text="<%$ Resources:Localize40 %>" />
<bdl:WebDropDownList_ProvinceMaster ID="cmbStates" runat="server" />
<asp:Localize ID="Localize41" runat="server" Text="<%$ Resources:Localize41 %>" />
<asp:TextBox ID="txtZip" runat="server" />
职位（英文）： <asp:TextBox ID="txtPositionTitle" runat="server" />
手机： <asp:TextBox ID="txtMob" runat="server" />
传真（国家代码、区号、号码）： <asp:TextBox ID="txtFax1" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator7" runat="server" ControlToValidate="txtFax1" ValidationExpression="\d*" ErrorMessage="*" />
<asp:TextBox ID="txtFax2" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator8" runat="server" ControlToValidate="txtFax2" ValidationExpression="\d*" ErrorMessage="*" />
<asp:TextBox ID="txtFax3" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator9" runat="server" ControlToValidate="txtFax3" ValidationExpression="\d*" ErrorMessage="*" />
<asp:Localize ID="Localize25" runat="server" Text="<%$ Resources:Localize25 %>" />
<asp:Localize ID="Localize26" runat="server" Text="<%$ Resources:Localize26 %>" />
<asp:TextBox ID="txtContactName" runat="server" />
名（中文）： <asp:TextBox ID="txtFirstNameZhCn" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator10" runat="server" ControlToValidate="txtFirstNameZhCn" ErrorMessage="*" />
中间名（中文）： <asp:TextBox ID="txtMiddleNameZhCn" runat="server" />
姓（中文）： <asp:TextBox ID="txtLastNameZhCn" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator13" runat="server" ControlToValidate="txtLastNameZhCn" ErrorMessage="*" />
电子邮件： <asp:TextBox ID="txtEmail" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator12" runat="server" ControlToValidate="txtEmail" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator10" runat="server" ControlToValidate="txtEmail" ValidationExpression="[^@\s]+@[^@\s]+\.[A-Za-z]{2,}" ErrorMessage="*" />
电话（国家代码、区号、号码、分机）： <asp:TextBox ID="txtPh1" runat="server" />
<asp:RegularExpressionValidator ID="RegularexpressionvalidatortxtPh1" runat="server" ControlToValidate="txtPh1" ValidationExpression="\d*" ErrorMessage="*" />
<asp:TextBox ID="txtPh2" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtPh2" ValidationExpression="\d*" ErrorMessage="*" />
<asp:TextBox ID="txtPh3" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtPh3" ValidationExpression="\d*" ErrorMessage="*" />
<asp:TextBox ID="txtExt" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="txtExt" ValidationExpression="\d*" ErrorMessage="*" />
<asp:HiddenField ID="HiddenField1ZhCn" runat="server" />
公司名称（英文）： <asp:TextBox ID="txtCompanyname" runat="server" />
地址（英文）： <asp:TextBox ID="txtAddress" runat="server" />
<asp:TextBox ID="txtAddress1" runat="server" />
<asp:TextBox ID="txtAddress2" runat="server" />
<asp:Localize ID="Localize48" runat="server" Text="<%$ Resources:Localize48 %>" />
<asp:TextBox ID="txtBlindAdName" runat="server" />
<asp:Localize ID="Localize49" runat="server" Text="<%$ Resources:Localize49 %>" />
<asp:TextBox ID="txtCompanyDescription" runat="server" />
<asp:PlaceHolder ID="Placeholder1" runat="server" />
<asp:Localize ID="Localize60" runat="server" Text="<%$ Resources:Localize60 %>" />
<asp:CheckBox ID="CheckBox1" runat="server" />
<asp:Localize ID="Localize61" runat="server" Text="<%$ Resources:Localize61 %>" />
<asp:CheckBox ID="CheckBox2" runat="server" />
<asp:Localize ID="Localize62" runat="server" Text="<%$ Resources:Localize62 %>" />
<asp:CheckBox ID="CheckBox3" runat="server" />
<asp:Localize ID="Localize63" runat="server" Text="<%$ Resources:Localize63 %>" />
<asp:CheckBox ID="CheckBox4" runat="server" />
<asp:Localize ID="Localize69" runat="server" Text="<%$ Resources:Localize69 %>" />
<asp:Localize ID="Localize70" runat="server" Text="<%$ Resources:Localize70 %>" />
<asp:TextBox ID="txtDivisionZhCn" runat="server" />
<asp:Localize ID="Localize388" runat="server" Text="<%$ Resources:Localize388 %>" />
<asp:TextBox ID="txtCityZhCn" runat="server" />
<asp:Localize ID="Localize399" runat="server" Text="<%$ Resources:Localize399 %>" />
<bdl:WebDropDownList_CountryMaster ID="cmbCountryZhCn" runat="server" />
<asp:Localize ID="Localize400" runat="server" Text="<%$ Resources:Localize400 %>" />
<bdl:WebDropDownList_ProvinceMaster ID="cmbStatesZhCn" runat="server" />
<asp:Localize ID="Localize4111" runat="server" Text="<%$ Resources:Localize4111 %>" />
<asp:TextBox ID="txtZipZhCn" runat="server" />
职位（中文）： <asp:TextBox ID="txtPositionTitleZhCn" runat="server" />
手机： <asp:TextBox ID="txtMobZhCn" runat="server" />
传真（国家代码、区号、号码）： <asp:TextBox ID="txtFax1ZhCn" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator7ZhCn" runat="server" ControlToValidate="txtFax1ZhCn" ValidationExpression="\d*" ErrorMessage="*" />
<asp:TextBox ID="txtFax2ZhCn" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator8ZhCn" runat="server" ControlToValidate="txtFax2ZhCn" ValidationExpression="\d*" ErrorMessage="*" />
<asp:TextBox ID="txtFax3ZhCn" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator9ZhCn" runat="server" ControlToValidate="txtFax3ZhCn" ValidationExpression="\d*" ErrorMessage="*" />
联系人（中文）： <asp:TextBox ID="txtContactNameZhCn" runat="server" />
名（英文）： <asp:TextBox ID="txtFirstName" runat="server" />
中间名（英文）： <asp:TextBox ID="txtMiddleName" runat="server" />
姓（英文）： <asp:TextBox ID="txtLastName" runat="server" />
公司规模： <asp:DropDownList ID="rdoListComSize" runat="server"><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem></asp:DropDownList>
<asp:Localize ID="Localize42" runat="server" Text="<%$ Resources:Localize42 %>" />
<asp:TextBox ID="txtPostingNo" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="txtPostingNo" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtPostingNo" ValidationExpression="\d*" ErrorMessage="*" />
<asp:CustomValidator ID="CustomValidatePlanAddition2" runat="server" ErrorMessage="*" />
<asp:PlaceHolder ID="plhPlanAddition" runat="server" />
购买新增的职位刊登： <asp:CheckBox ID="chkPlanAddition" runat="server" />
<asp:CustomValidator ID="CustomValidatePlanAddition1" runat="server" ErrorMessage="*" />
组织发展阶段： <asp:DropDownList ID="rdoListOrganizStage" runat="server"><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem></asp:DropDownList>
组织风格： <asp:DropDownList ID="rdoListOrganizStyle" runat="server"><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem></asp:DropDownList>
业务覆盖范围： <asp:DropDownList ID="rdoListCoverage" runat="server"><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem></asp:DropDownList>
行业类型： <asp:DropDownList ID="rdoListIndustryType" runat="server"><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem></asp:DropDownList>
<asp:Panel ID="pnlPostingStatus" runat="server" />
<asp:GridView ID="PostingStatusGridView" runat="server" AutoGenerateColumns="true" />
<asp:Panel ID="pnlNext" runat="server" />
<asp:Button ID="btnNext" runat="server" Text="Next" OnClick="btnNext_Click" Visible="false" />
<asp:Panel ID="pnlUpdate" runat="server" />
<asp:Button ID="btnUpdate" runat="server" Text="Update" />
<asp:Localize ID="Localize44" runat="server" Text="<%$ Resources:Localize44 %>" />
