<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.CompensationAndBenifits" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="sdl" Namespace="scirecdotnet.Web.DropDownLists" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server"><asp:Localize runat="server" Text="<%$ Resources:Title %>" /></Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Image ID="imgQuestion" runat="server" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<table>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:C0 %>" /></td><td><asp:TextBox ID="txtAnnualsalary" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtAnnualsalary" ValidationExpression="^\d*$" ErrorMessage="*" /> <asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtAnnualsalary" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtAnnualsalary" ErrorMessage="*" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:C1 %>" /></td><td><sdl:WebDropDownList_CurrencyMaster ID="cmbCurrency" runat="server" /> <asp:CustomValidator ID="currencyValidator" runat="server" ErrorMessage="*" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:C2 %>" /></td><td><asp:TextBox ID="txtOvermonths" runat="server" /> <asp:RangeValidator ID="RangeValidator2" runat="server" ControlToValidate="txtOvermonths" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" /> <asp:RegularExpressionValidator ID="Regularexpressionvalidator3" runat="server" ControlToValidate="txtOvermonths" ValidationExpression="^\d*$" ErrorMessage="*" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:C3 %>" /></td><td><asp:TextBox ID="txtBonusFixed" runat="server" /> <asp:RangeValidator ID="RangeValidator3" runat="server" ControlToValidate="txtBonusFixed" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" /> <asp:RegularExpressionValidator ID="Regularexpressionvalidator4" runat="server" ControlToValidate="txtBonusFixed" ValidationExpression="^\d*$" ErrorMessage="*" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:C4 %>" /></td><td><asp:TextBox ID="txtBonusVariable" runat="server" /> <asp:RangeValidator ID="RangeValidator4" runat="server" ControlToValidate="txtBonusVariable" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" /> <asp:RegularExpressionValidator ID="Regularexpressionvalidator5" runat="server" ControlToValidate="txtBonusVariable" ValidationExpression="^\d*$" ErrorMessage="*" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:C5 %>" /></td><td><sdl:WebDropDownList_BonusBasisMaster ID="cmbVariableBonus" runat="server" /> <asp:CustomValidator ID="bonusBasisMasterValidator" runat="server" ErrorMessage="*" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:C6 %>" /></td><td><sdl:WebDropDownList_StockPlanMaster ID="cmbStockplan" runat="server" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:C7 %>" /></td><td><asp:TextBox ID="txtHousing" runat="server" /> <asp:RangeValidator ID="RangeValidator5" runat="server" ControlToValidate="txtHousing" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" /> <asp:RegularExpressionValidator ID="Regularexpressionvalidator6" runat="server" ControlToValidate="txtHousing" ValidationExpression="^\d*$" ErrorMessage="*" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:C8 %>" /></td><td><asp:TextBox ID="txtHousingAllowance" runat="server" /> <asp:RangeValidator ID="RangeValidator6" runat="server" ControlToValidate="txtHousingAllowance" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" /> <asp:RegularExpressionValidator ID="Regularexpressionvalidator7" runat="server" ControlToValidate="txtHousingAllowance" ValidationExpression="^\d*$" ErrorMessage="*" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:C9 %>" /></td><td><asp:TextBox ID="txtChashAllowanceFix" runat="server" /> <asp:RegularExpressionValidator ID="Regularexpressionvalidator8" runat="server" ControlToValidate="txtChashAllowanceFix" ValidationExpression="^\d*$" ErrorMessage="*" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:C10 %>" /></td><td><asp:TextBox ID="txtCashAllowanceVari" runat="server" /> <asp:RegularExpressionValidator ID="Regularexpressionvalidator9" runat="server" ControlToValidate="txtCashAllowanceVari" ValidationExpression="^\d*$" ErrorMessage="*" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:C11 %>" /></td><td><asp:CheckBox ID="chkMedical" runat="server" Text="<%$ Resources:Medical %>" /> <asp:CheckBox ID="chkDental" runat="server" Text="<%$ Resources:Dental %>" /> <asp:CheckBox ID="chkLife" runat="server" Text="<%$ Resources:Life %>" /> <asp:CheckBox ID="chkDisablity" runat="server" Text="<%$ Resources:Disability %>" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:C12 %>" /></td><td><asp:TextBox ID="txtOtherbenefits" runat="server" /> <asp:CustomValidator ID="otherBenifitsValidator" runat="server" ErrorMessage="*" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:C13 %>" /></td><td><asp:TextBox ID="txtExpectSalary" runat="server" /> <asp:RangeValidator ID="Rangevalidator7" runat="server" ControlToValidate="txtExpectSalary" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" /> <asp:RegularExpressionValidator ID="Regularexpressionvalidator10" runat="server" ControlToValidate="txtExpectSalary" ValidationExpression="^\d*$" ErrorMessage="*" /> <asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="txtExpectSalary" ErrorMessage="*" /></td></tr>
</table>
<asp:CustomValidator ID="CustomValidator1" runat="server" ErrorMessage="*" />
<asp:CustomValidator ID="CustomValidator2" runat="server" ErrorMessage="*" />
<p><asp:Button ID="btnBack" runat="server" Text="<%$ Resources:Back %>" /> <asp:Button ID="btnNext" runat="server" Text="<%$ Resources:Next %>" /></p>
<asp:PlaceHolder ID="plhRewardTxt" runat="server" />
<asp:Button ID="btnSkip" runat="server" Text="<%$ Resources:Skip %>" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
