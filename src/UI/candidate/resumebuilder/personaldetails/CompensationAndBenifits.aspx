<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.CompensationAndBenifits" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="sdl" Namespace="scirecdotnet.Web.DropDownLists" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">Compensation and benefits</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Image ID="imgQuestion" runat="server" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:TextBox ID="txtAnnualsalary" runat="server" />
<sdl:WebDropDownList_CurrencyMaster ID="cmbCurrency" runat="server" />
<asp:TextBox ID="txtOvermonths" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtAnnualsalary" ValidationExpression="^\d*$" ErrorMessage="*" />
<asp:TextBox ID="txtBonusFixed" runat="server" />
<asp:TextBox ID="txtBonusVariable" runat="server" />
<sdl:WebDropDownList_BonusBasisMaster ID="cmbVariableBonus" runat="server" />
<sdl:WebDropDownList_StockPlanMaster ID="cmbStockplan" runat="server" />
<asp:TextBox ID="txtHousing" runat="server" />
<asp:TextBox ID="txtExpectSalary" runat="server" />
<asp:TextBox ID="txtHousingAllowance" runat="server" />
<asp:TextBox ID="txtChashAllowanceFix" runat="server" />
<asp:TextBox ID="txtCashAllowanceVari" runat="server" />
<asp:CheckBox ID="chkMedical" runat="server" />
<asp:CheckBox ID="chkDental" runat="server" />
<asp:CheckBox ID="chkLife" runat="server" />
<asp:CheckBox ID="chkDisablity" runat="server" />
<asp:TextBox ID="txtOtherbenefits" runat="server" />
<asp:CustomValidator ID="CustomValidator1" runat="server" ErrorMessage="*" />
<asp:Button ID="btnBack" runat="server" Text="Back" />
<asp:Button ID="btnNext" runat="server" Text="Next" />
<asp:CustomValidator ID="CustomValidator2" runat="server" ErrorMessage="*" />
<asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtAnnualsalary" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" />
<asp:RangeValidator ID="RangeValidator2" runat="server" ControlToValidate="txtOvermonths" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" />
<asp:RangeValidator ID="RangeValidator3" runat="server" ControlToValidate="txtBonusFixed" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" />
<asp:RangeValidator ID="RangeValidator4" runat="server" ControlToValidate="txtBonusVariable" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" />
<asp:RangeValidator ID="RangeValidator5" runat="server" ControlToValidate="txtHousing" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" />
<asp:RangeValidator ID="RangeValidator6" runat="server" ControlToValidate="txtHousingAllowance" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" />
<asp:CustomValidator ID="currencyValidator" runat="server" ErrorMessage="*" />
<asp:CustomValidator ID="otherBenifitsValidator" runat="server" ErrorMessage="*" />
<asp:CustomValidator ID="bonusBasisMasterValidator" runat="server" ErrorMessage="*" />
<asp:RangeValidator ID="Rangevalidator7" runat="server" ControlToValidate="txtExpectSalary" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" />
<asp:RegularExpressionValidator ID="Regularexpressionvalidator3" runat="server" ControlToValidate="txtOvermonths" ValidationExpression="^\d*$" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="Regularexpressionvalidator4" runat="server" ControlToValidate="txtBonusFixed" ValidationExpression="^\d*$" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="Regularexpressionvalidator5" runat="server" ControlToValidate="txtBonusVariable" ValidationExpression="^\d*$" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="Regularexpressionvalidator6" runat="server" ControlToValidate="txtHousing" ValidationExpression="^\d*$" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="Regularexpressionvalidator7" runat="server" ControlToValidate="txtHousingAllowance" ValidationExpression="^\d*$" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="Regularexpressionvalidator8" runat="server" ControlToValidate="txtChashAllowanceFix" ValidationExpression="^\d*$" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="Regularexpressionvalidator9" runat="server" ControlToValidate="txtCashAllowanceVari" ValidationExpression="^\d*$" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="Regularexpressionvalidator10" runat="server" ControlToValidate="txtExpectSalary" ValidationExpression="^\d*$" ErrorMessage="*" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtAnnualsalary" ErrorMessage="*" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="txtExpectSalary" ErrorMessage="*" />
<asp:PlaceHolder ID="plhRewardTxt" runat="server" />
<asp:Button ID="btnSkip" runat="server" Text="Skip" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
