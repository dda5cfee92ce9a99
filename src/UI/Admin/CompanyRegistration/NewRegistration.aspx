<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Admin.CompanyRegistration.NewRegistration" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="scirec" Namespace="scirecdotnet.Web.DropDownLists" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server" enctype="multipart/form-data">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">New Company Registration</Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<p>Company name: <asp:TextBox ID="txtCompanyname" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCompanyname" ErrorMessage="Required" /><asp:Label ID="lblUniquecompany" runat="server" /></p>
<p>Division: <asp:TextBox ID="txtDivision" runat="server" /></p>
<p>Address: <asp:TextBox ID="txtAddress" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtAddress" ErrorMessage="Required" /></p>
<p>Address line 2: <asp:TextBox ID="txtAddress1" runat="server" /></p>
<p>Address line 3: <asp:TextBox ID="txtAddress2" runat="server" /></p>
<p>City: <asp:TextBox ID="txtCity" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtCity" ErrorMessage="Required" /><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtCity" ValidationExpression="[^0-9<>]*" ErrorMessage="No digits" /></p>
<p>Country: <scirec:WebDropDownList_CountryMaster ID="cmbCountry" runat="server" AutoPostBack="true" /> Province: <scirec:WebDropDownList_ProvinceMaster ID="cmbStates" runat="server" /></p>
<p>Zip code: <asp:TextBox ID="txtZip" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtZip" ErrorMessage="Required" /></p>
<p>Phone: <asp:TextBox ID="txtPh1" runat="server" Columns="4" /><asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtPh1" ErrorMessage="Required" /><asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtPh1" ValidationExpression="[0-9]*" ErrorMessage="Digits only" /> - <asp:TextBox ID="txtPh2" runat="server" Columns="4" /><asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="txtPh2" ErrorMessage="Required" /><asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtPh2" ValidationExpression="[0-9]*" ErrorMessage="Digits only" /> - <asp:TextBox ID="txtPh3" runat="server" Columns="10" /><asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="txtPh3" ErrorMessage="Required" /><asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtPh3" ValidationExpression="[0-9]*" ErrorMessage="Digits only" /> ext. <asp:TextBox ID="txtExt" runat="server" Columns="4" /><asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="txtExt" ValidationExpression="[0-9]*" ErrorMessage="Digits only" /></p>
<p>Fax: <asp:TextBox ID="txtFax1" runat="server" Columns="4" /><asp:RegularExpressionValidator ID="RegularExpressionValidator7" runat="server" ControlToValidate="txtFax1" ValidationExpression="[0-9]*" ErrorMessage="Digits only" /> - <asp:TextBox ID="txtFax2" runat="server" Columns="4" /><asp:RegularExpressionValidator ID="RegularExpressionValidator8" runat="server" ControlToValidate="txtFax2" ValidationExpression="[0-9]*" ErrorMessage="Digits only" /> - <asp:TextBox ID="txtFax3" runat="server" Columns="10" /><asp:RegularExpressionValidator ID="RegularExpressionValidator9" runat="server" ControlToValidate="txtFax3" ValidationExpression="[0-9]*" ErrorMessage="Digits only" /></p>
<p>Description: <asp:TextBox ID="txtCompanyDescription" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /><asp:CustomValidator ID="validateCompanyDescription" runat="server" ControlToValidate="txtCompanyDescription" OnServerValidate="validateCompanyDescription_ServerValidate" ErrorMessage="At most 1500 characters" /></p>
<p>Logo: <input type="file" id="companyLogo" runat="server" /> <asp:Image ID="imgCompanyLogo" runat="server" ImageUrl="~/UI/Common/ViewImage.aspx" /><div id="divImagePath" runat="server"></div></p>
<asp:Button ID="btnNext" runat="server" Text="Next" />
<asp:Label ID="lblException" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
