<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.CompanyAccountZhCn" %>
<%@ Register TagPrefix="bdl" Namespace="BrilaBex.Web.DropDownLists" Assembly="BrilaBex" %>
<asp:Localize ID="Localize2555" runat="server" />
<asp:Localize ID="Localize2666" runat="server" />
<asp:Label ID="lblUniquecompany" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblException" runat="server" />
<asp:Localize ID="Localize45" runat="server" />
<asp:Localize ID="Localize50" runat="server" />
<asp:Localize ID="Localize27" runat="server" />
<asp:Localize ID="Localize28" runat="server" />
<asp:Localize ID="Localize29" runat="server" />
<asp:Localize ID="Localize43" runat="server" />
<asp:Label ID="errormessage" runat="server" />
<asp:Localize ID="Localize1" runat="server" />
<asp:Panel ID="palUnAccepted" runat="server" />
<asp:Localize ID="Localize2" runat="server" />
<asp:Panel ID="palAccepted" runat="server" />
<asp:Localize ID="Localize30" runat="server" />
<asp:Localize ID="Localize31" runat="server" />
<asp:Localize ID="Localize3" runat="server" />
<asp:Localize ID="Localize4" runat="server" />
<asp:HiddenField ID="txtIsDeleted" runat="server" />
<asp:TextBox ID="txtCompanynameZhCn" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCompanynameZhCn" ErrorMessage="*" />
<asp:Localize ID="Localize5" runat="server" />
<asp:TextBox ID="txtAddressZhCn" runat="server" />
<asp:TextBox ID="txtAddress1ZhCn" runat="server" />
<asp:TextBox ID="txtAddress2ZhCn" runat="server" />
<asp:Localize ID="Localize6" runat="server" />
<asp:TextBox ID="txtWebsite" runat="server" />
<asp:Localize ID="Localize7" runat="server" />
<asp:TextBox ID="txtRegNo" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtRegNo" ErrorMessage="*" />
<asp:Localize ID="Localize8" runat="server" />
<asp:TextBox ID="txtBlindAdNameZhCn" runat="server" />
<asp:Localize ID="Localize9" runat="server" />
<asp:TextBox ID="txtCompanyDescriptionZhCn" runat="server" />
<asp:Localize ID="Localize23" runat="server" />
<asp:CustomValidator ID="IncorrectSpecs" runat="server" ErrorMessage="*" />
<asp:Localize ID="Localize10" runat="server" />
<asp:Localize ID="Localize11" runat="server" />
<asp:Localize ID="Localize12" runat="server" />
<asp:Localize ID="Localize13" runat="server" />
<input type="file" id="txtLogo" runat="server" />
<asp:PlaceHolder ID="plhMiniLogo" runat="server" />
<asp:Localize ID="Localize14" runat="server" />
<asp:CustomValidator ID="IncorrectMiniSpecs" runat="server" ErrorMessage="*" />
<asp:Localize ID="Localize15" runat="server" />
<asp:Localize ID="Localize16" runat="server" />
<asp:Localize ID="Localize17" runat="server" />
<asp:Localize ID="Localize18" runat="server" />
<input type="file" id="txtMiniLogo" runat="server" />
<asp:Localize ID="Localize32" runat="server" />
<asp:CheckBox ID="chkBold" runat="server" />
<asp:Localize ID="Localize33" runat="server" />
<asp:CheckBox ID="chkColor" runat="server" />
<asp:Localize ID="Localize34" runat="server" />
<asp:CheckBox ID="chkAvator" runat="server" />
<asp:Localize ID="Localize35" runat="server" />
<asp:CheckBox ID="chkFlash" runat="server" />
<asp:Localize ID="Localize24" runat="server" />
<asp:CustomValidator ID="IncorrectFlashSpecs" runat="server" ErrorMessage="*" />
<asp:Localize ID="Localize19" runat="server" />
<asp:Localize ID="Localize20" runat="server" />
<asp:Localize ID="Localize21" runat="server" />
<asp:Localize ID="Localize22" runat="server" />
<input type="file" id="txtFlash" runat="server" />
<asp:Localize ID="Localize36" runat="server" />
<asp:Localize ID="Localize37" runat="server" />
<asp:TextBox ID="txtDivision" runat="server" />
<asp:Localize ID="Localize38" runat="server" />
<asp:TextBox ID="txtCity" runat="server" />
<asp:Localize ID="Localize39" runat="server" />
<bdl:WebDropDownList_CountryMaster ID="cmbCountry" runat="server" OnSelectedIndexChanged="cmbCountry_SelectedIndexChanged" AutoPostBack="true" />
<asp:Localize ID="Localize40" runat="server" />
<bdl:WebDropDownList_ProvinceMaster ID="cmbStates" runat="server" />
<asp:Localize ID="Localize41" runat="server" />
<asp:TextBox ID="txtZip" runat="server" />
<asp:TextBox ID="txtPositionTitle" runat="server" />
<asp:TextBox ID="txtMob" runat="server" />
<asp:TextBox ID="txtFax1" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator7" runat="server" ControlToValidate="txtFax1" ValidationExpression="\d*" ErrorMessage="*" />
<asp:TextBox ID="txtFax2" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator8" runat="server" ControlToValidate="txtFax2" ValidationExpression="\d*" ErrorMessage="*" />
<asp:TextBox ID="txtFax3" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator9" runat="server" ControlToValidate="txtFax3" ValidationExpression="\d*" ErrorMessage="*" />
<asp:Localize ID="Localize25" runat="server" />
<asp:Localize ID="Localize26" runat="server" />
<asp:TextBox ID="txtContactName" runat="server" />
<asp:TextBox ID="txtFirstNameZhCn" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator10" runat="server" ControlToValidate="txtFirstNameZhCn" ErrorMessage="*" />
<asp:TextBox ID="txtMiddleNameZhCn" runat="server" />
<asp:TextBox ID="txtLastNameZhCn" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator13" runat="server" ControlToValidate="txtLastNameZhCn" ErrorMessage="*" />
<asp:TextBox ID="txtEmail" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator12" runat="server" ControlToValidate="txtEmail" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator10" runat="server" ControlToValidate="txtEmail" ValidationExpression="[^@\s]+@[^@\s]+\.[A-Za-z]{2,}" ErrorMessage="*" />
<asp:TextBox ID="txtPh1" runat="server" />
<asp:RegularExpressionValidator ID="RegularexpressionvalidatortxtPh1" runat="server" ControlToValidate="txtPh1" ValidationExpression="\d*" ErrorMessage="*" />
<asp:TextBox ID="txtPh2" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtPh2" ValidationExpression="\d*" ErrorMessage="*" />
<asp:TextBox ID="txtPh3" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtPh3" ValidationExpression="\d*" ErrorMessage="*" />
<asp:TextBox ID="txtExt" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="txtExt" ValidationExpression="\d*" ErrorMessage="*" />
<asp:HiddenField ID="HiddenField1ZhCn" runat="server" />
<asp:TextBox ID="txtCompanyname" runat="server" />
<asp:TextBox ID="txtAddress" runat="server" />
<asp:TextBox ID="txtAddress1" runat="server" />
<asp:TextBox ID="txtAddress2" runat="server" />
<asp:Localize ID="Localize48" runat="server" />
<asp:TextBox ID="txtBlindAdName" runat="server" />
<asp:Localize ID="Localize49" runat="server" />
<asp:TextBox ID="txtCompanyDescription" runat="server" />
<asp:PlaceHolder ID="Placeholder1" runat="server" />
<asp:Localize ID="Localize60" runat="server" />
<asp:CheckBox ID="CheckBox1" runat="server" />
<asp:Localize ID="Localize61" runat="server" />
<asp:CheckBox ID="CheckBox2" runat="server" />
<asp:Localize ID="Localize62" runat="server" />
<asp:CheckBox ID="CheckBox3" runat="server" />
<asp:Localize ID="Localize63" runat="server" />
<asp:CheckBox ID="CheckBox4" runat="server" />
<asp:Localize ID="Localize69" runat="server" />
<asp:Localize ID="Localize70" runat="server" />
<asp:TextBox ID="txtDivisionZhCn" runat="server" />
<asp:Localize ID="Localize388" runat="server" />
<asp:TextBox ID="txtCityZhCn" runat="server" />
<asp:Localize ID="Localize399" runat="server" />
<bdl:WebDropDownList_CountryMaster ID="cmbCountryZhCn" runat="server" />
<asp:Localize ID="Localize400" runat="server" />
<bdl:WebDropDownList_ProvinceMaster ID="cmbStatesZhCn" runat="server" />
<asp:Localize ID="Localize4111" runat="server" />
<asp:TextBox ID="txtZipZhCn" runat="server" />
<asp:TextBox ID="txtPositionTitleZhCn" runat="server" />
<asp:TextBox ID="txtMobZhCn" runat="server" />
<asp:TextBox ID="txtFax1ZhCn" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator7ZhCn" runat="server" ControlToValidate="txtFax1ZhCn" ValidationExpression="\d*" ErrorMessage="*" />
<asp:TextBox ID="txtFax2ZhCn" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator8ZhCn" runat="server" ControlToValidate="txtFax2ZhCn" ValidationExpression="\d*" ErrorMessage="*" />
<asp:TextBox ID="txtFax3ZhCn" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator9ZhCn" runat="server" ControlToValidate="txtFax3ZhCn" ValidationExpression="\d*" ErrorMessage="*" />
<asp:TextBox ID="txtContactNameZhCn" runat="server" />
<asp:TextBox ID="txtFirstName" runat="server" />
<asp:TextBox ID="txtMiddleName" runat="server" />
<asp:TextBox ID="txtLastName" runat="server" />
<asp:DropDownList ID="rdoListComSize" runat="server"><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem></asp:DropDownList>
<asp:Localize ID="Localize42" runat="server" />
<asp:TextBox ID="txtPostingNo" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="txtPostingNo" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtPostingNo" ValidationExpression="\d*" ErrorMessage="*" />
<asp:CustomValidator ID="CustomValidatePlanAddition2" runat="server" ErrorMessage="*" />
<asp:PlaceHolder ID="plhPlanAddition" runat="server" />
<asp:CheckBox ID="chkPlanAddition" runat="server" />
<asp:CustomValidator ID="CustomValidatePlanAddition1" runat="server" ErrorMessage="*" />
<asp:DropDownList ID="rdoListOrganizStage" runat="server"><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem></asp:DropDownList>
<asp:DropDownList ID="rdoListOrganizStyle" runat="server"><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem></asp:DropDownList>
<asp:DropDownList ID="rdoListCoverage" runat="server"><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem></asp:DropDownList>
<asp:DropDownList ID="rdoListIndustryType" runat="server"><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem></asp:DropDownList>
<asp:Panel ID="pnlPostingStatus" runat="server" />
<asp:GridView ID="PostingStatusGridView" runat="server" AutoGenerateColumns="true" />
<asp:Panel ID="pnlNext" runat="server" />
<asp:Button ID="btnNext" runat="server" Text="Next" OnClick="btnNext_Click" Visible="false" />
<asp:Panel ID="pnlUpdate" runat="server" />
<asp:Button ID="btnUpdate" runat="server" Text="Update" />
<asp:Localize ID="Localize44" runat="server" />
