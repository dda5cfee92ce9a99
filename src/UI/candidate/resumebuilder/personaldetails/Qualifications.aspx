<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.Qualifications" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="sdl" Namespace="scirecdotnet.Web.DropDownLists" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:Image ID="imgQuestion" runat="server" />
<asp:Localize runat="server" Text="<%$ Resources:Q0 %>" /> <sdl:WebDropDownList_DegreeMaster ID="cmbDegree" runat="server" />
<br /><asp:Localize runat="server" Text="<%$ Resources:Q1 %>" /> <asp:CheckBox ID="chkAuthenticate" runat="server" />
<br /><asp:Localize runat="server" Text="<%$ Resources:Q2 %>" /> <asp:TextBox ID="txtMajor" runat="server" />
<br /><asp:Localize runat="server" Text="<%$ Resources:Q3 %>" /> <asp:TextBox ID="txtSchoolprogram" runat="server" />
<br /><asp:Localize runat="server" Text="<%$ Resources:Q4 %>" /> <asp:TextBox ID="txtCity" runat="server" />
<br /><asp:Localize runat="server" Text="<%$ Resources:Q5 %>" /> <sdl:WebDropDownList_CountryMaster ID="cmbCountry" runat="server" OnSelectedIndexChanged="cmbCountry_SelectedIndexChanged" AutoPostBack="true" />
<br /><asp:Localize runat="server" Text="<%$ Resources:Q6 %>" /> <sdl:WebDropDownList_ProvinceMaster ID="cmbState" runat="server" />
<br /><asp:Localize runat="server" Text="<%$ Resources:Q7 %>" /> <asp:TextBox ID="txtDescirption" runat="server" />
<asp:Button ID="btnAddanother" runat="server" Text="<%$ Resources:Add %>" />
<asp:Button ID="btnBack" runat="server" Text="<%$ Resources:Back %>" />
<asp:Button ID="btnNext" runat="server" Text="<%$ Resources:Next %>" />
<asp:DropDownList ID="cmbGraduationYear" runat="server" Visible="false" />
<asp:CustomValidator ID="specialHonoursValidator" runat="server" ErrorMessage="*" OnServerValidate="specialHonoursValidator_ServerValidate" />
<br /><asp:Localize runat="server" Text="<%$ Resources:Q8 %>" /> <asp:TextBox ID="txtGradYear" runat="server" />
<br /><asp:Localize runat="server" Text="<%$ Resources:Q9 %>" /> <asp:TextBox ID="txtCertYear" runat="server" />
<asp:RegularExpressionValidator ID="regValGradYr" runat="server" ControlToValidate="txtGradYear" ValidationExpression="^\d{4}$" ErrorMessage="*" />
<asp:RangeValidator ID="rngValGradYr" runat="server" ControlToValidate="txtGradYear" ErrorMessage="*" MinimumValue="1900" MaximumValue="2100" Type="Integer" />
<asp:RegularExpressionValidator ID="regValCertYr" runat="server" ControlToValidate="txtCertYear" ValidationExpression="^\d{4}$" ErrorMessage="*" />
<asp:RangeValidator ID="rngValCertYr" runat="server" ControlToValidate="txtCertYear" ErrorMessage="*" MinimumValue="1900" MaximumValue="2100" Type="Integer" />
<br /><asp:Localize runat="server" Text="<%$ Resources:Q10 %>" /> <asp:TextBox ID="txtProfessionalCertification" runat="server" />
<asp:CustomValidator ID="provinceListValidator" runat="server" ErrorMessage="*" />
<asp:CustomValidator ID="RequiredFieldValidator1" runat="server" ErrorMessage="*" />
<asp:PlaceHolder ID="plhRewardTxt" runat="server" />
<asp:CustomValidator ID="CustomValidator1" runat="server" ErrorMessage="*" />
<asp:PlaceHolder ID="tblQualifications" runat="server">
<asp:DataGrid ID="dgQualifications" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CausesValidation="false" Text="<%$ Resources:Edit %>" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CausesValidation="false" Text="<%$ Resources:Delete %>" /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="Sid" HeaderText="#" />
<asp:BoundColumn DataField="degreeName" HeaderText="<%$ Resources:HDegree %>" />
<asp:BoundColumn DataField="schoolProgName" HeaderText="<%$ Resources:HSchool %>" />
<asp:BoundColumn DataField="major" HeaderText="<%$ Resources:HMajor %>" />
<asp:BoundColumn DataField="gradYear" HeaderText="<%$ Resources:HYear %>" />
<asp:BoundColumn DataField="profCertName" HeaderText="<%$ Resources:HCert %>" />
<asp:BoundColumn DataField="attainedYearCert" HeaderText="<%$ Resources:HCertYear %>" />
</Columns>
</asp:DataGrid>
</asp:PlaceHolder>
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
