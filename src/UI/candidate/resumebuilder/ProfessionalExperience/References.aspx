<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.References" %>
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
<asp:Localize runat="server" Text="<%$ Resources:R0 %>" /> <asp:TextBox ID="txtName" runat="server" />
<br /><asp:Localize runat="server" Text="<%$ Resources:R1 %>" /> <asp:TextBox ID="txtPosition" runat="server" />
<br /><asp:Localize runat="server" Text="<%$ Resources:R2 %>" /> <asp:TextBox ID="txtCompany" runat="server" />
<br /><asp:Localize runat="server" Text="<%$ Resources:R3 %>" /> <asp:TextBox ID="txtAddressline1" runat="server" />
<br /><asp:Localize runat="server" Text="<%$ Resources:R4 %>" /> <asp:TextBox ID="txtAddressline2" runat="server" />
<br /><asp:Localize runat="server" Text="<%$ Resources:R5 %>" /> <asp:TextBox ID="txtCity" runat="server" />
<br /><asp:Localize runat="server" Text="<%$ Resources:R6 %>" /> <sdl:WebDropDownList_CountryMaster ID="cmbCountry" runat="server" AutoPostBack="true" />
<br /><asp:Localize runat="server" Text="<%$ Resources:R7 %>" /> <sdl:WebDropDownList_ProvinceMaster ID="cmbState" runat="server" />
<br /><asp:Localize runat="server" Text="<%$ Resources:R8 %>" /> <asp:TextBox ID="txtZip" runat="server" />
<br /><asp:Localize runat="server" Text="<%$ Resources:R9 %>" /> <asp:TextBox ID="txtPhone" runat="server" />
<br /><asp:Localize runat="server" Text="<%$ Resources:R10 %>" /> <asp:TextBox ID="txtEmail" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="^[\w.+-]+@[\w-]+(\.[\w-]+)+$" ErrorMessage="*" />
<br /><asp:Localize runat="server" Text="<%$ Resources:R11 %>" /> <asp:TextBox ID="txtRelationship" runat="server" />
<asp:CustomValidator ID="CustomValidator1" runat="server" ErrorMessage="*" />
<asp:Button ID="btnAddanother" runat="server" Text="<%$ Resources:Add %>" />
<asp:Button ID="btnBack" runat="server" Text="<%$ Resources:Back %>" />
<asp:Button ID="btnNext" runat="server" Text="<%$ Resources:Next %>" />
<asp:DataGrid ID="dgReferences" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CausesValidation="false" Text="<%$ Resources:Edit %>" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CausesValidation="false" Text="<%$ Resources:Delete %>" /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="Sid" HeaderText="#" />
<asp:BoundColumn DataField="referenceName" HeaderText="<%$ Resources:HName %>" />
<asp:BoundColumn DataField="relationship" HeaderText="<%$ Resources:HRel %>" />
<asp:BoundColumn DataField="company" HeaderText="<%$ Resources:HCompany %>" />
<asp:BoundColumn DataField="phone" HeaderText="<%$ Resources:HPhone %>" />
<asp:BoundColumn DataField="email" HeaderText="<%$ Resources:HEmail %>" />
</Columns>
</asp:DataGrid>
<asp:Panel ID="pnlReference" runat="server" />
<asp:CustomValidator ID="nameValidator" runat="server" ErrorMessage="*" />
<asp:CustomValidator ID="provinceListValidator" runat="server" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="Regularexpressionvalidator2" runat="server" ControlToValidate="txtPhone" ValidationExpression="^[\d ()+-]*$" ErrorMessage="*" />
<asp:Button ID="btnSkip" runat="server" Text="<%$ Resources:Skip %>" />
<asp:PlaceHolder ID="plhRewardTxt" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
