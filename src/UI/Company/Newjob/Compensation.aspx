<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.Compensation" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="sdl" Namespace="scirecdotnet.Web.DropDownLists" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyNav" Src="~/UI/Templates/CompanyNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<script type="text/javascript" src="/en/UI/Company/NewJob/jobspec.js"></script>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Compensation
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"><uc:CompanyNav ID="CompanyNav1" runat="server" /></Template:ContentRegion>
<Template:ContentRegion ID="ody" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:TextBox ID="txtBaseSalaryFrom" runat="server" />
<asp:Button ID="btnBack" runat="server" Text="Back" />
<asp:RegularExpressionValidator ID="regExpBaseSalaryTo" runat="server" ControlToValidate="txtBaseSalaryTo2" ErrorMessage="*" ValidationExpression="\d*" />
<asp:CompareValidator ID="comValSal" runat="server" ControlToValidate="txtChashAllowanceFix" ErrorMessage="*" Operator="DataTypeCheck" Type="Double" />
<asp:ValidationSummary ID="ValSummary" runat="server" />
<asp:TextBox ID="txtBaseSalaryTo" runat="server" />
<asp:TextBox ID="txtBonusFixed" runat="server" />
<asp:TextBox ID="txtBonusVariable" runat="server" />
<asp:DropDownList ID="dpdFixedType" runat="server" />
<asp:DropDownList ID="dpdVariableType" runat="server" />
<asp:TextBox ID="txtHousing" runat="server" />
<asp:TextBox ID="txtHousingAllowance" runat="server" />
<asp:TextBox ID="txtChashAllowanceFix" runat="server" />
<asp:TextBox ID="txtCashAllowanceVari" runat="server" />
<asp:CheckBox ID="chkMedical" runat="server" />
<asp:CheckBox ID="chkDental" runat="server" />
<asp:CheckBox ID="chkLife" runat="server" />
<asp:CheckBox ID="chkDisablity" runat="server" />
<asp:TextBox ID="txtOtherbenefits" runat="server" />
<asp:CustomValidator ID="CustomValidator1" runat="server" ErrorMessage="*" />
<sdl:WebDropDownList_StockPlanMaster ID="cmbStockplan" runat="server" />
<sdl:WebDropDownList_BonusBasisMaster ID="cmbVariableBonus" runat="server" />
<sdl:WebDropDownList_CurrencyMaster ID="cmbCurrency" runat="server" />
<asp:RangeValidator ID="rngValMonths" runat="server" ControlToValidate="txtBaseSalaryTo" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" />
<asp:Image ID="imgQuestion" runat="server" />
<asp:RangeValidator ID="regHousing" runat="server" ControlToValidate="txtHousingAllowance" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" />
<asp:RegularExpressionValidator ID="valAnnualBaseSalary" runat="server" ControlToValidate="txtBaseSalaryFrom" ErrorMessage="*" ValidationExpression="\d*" />
<asp:CustomValidator ID="validatetxtBaseSalaryFrom" runat="server" ErrorMessage="*" />
<asp:CustomValidator ID="validatetxtOtherbenefits" runat="server" ErrorMessage="*" />
<asp:CustomValidator ID="bonusBasisMasterValidator" runat="server" ErrorMessage="*" />
<asp:RangeValidator ID="fixedBonusValidator" runat="server" ControlToValidate="txtBonusFixed" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" />
<asp:RangeValidator ID="variableBonusValidator" runat="server" ControlToValidate="txtBonusVariable" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" />
<asp:RangeValidator ID="housingValidator" runat="server" ControlToValidate="txtHousingAllowance" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" />
<asp:RangeValidator ID="fixCashAllowanceValidator" runat="server" ControlToValidate="txtChashAllowanceFix" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" />
<asp:RangeValidator ID="varCashAloowanceValidator" runat="server" ControlToValidate="txtCashAllowanceVari" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" />
<asp:Label ID="overDiv" runat="server" />
<asp:RequiredFieldValidator ID="UsEquivalentValidator" runat="server" ControlToValidate="txtUSEquivalent" ErrorMessage="*" />
<asp:Button ID="btnNext" runat="server" Text="Next" />
<asp:ValidationSummary ID="valSum" runat="server" />
<asp:CompareValidator ID="valCompare" runat="server" ControlToValidate="txtCashAllowanceVari" ErrorMessage="*" Operator="DataTypeCheck" Type="Double" />
<asp:TextBox ID="txtUSEquivalent" runat="server" />
<asp:RegularExpressionValidator ID="Regularexpressionvalidator1" runat="server" ControlToValidate="txtUSEquivalent" ErrorMessage="*" ValidationExpression="\d*" />
<asp:RangeValidator ID="baseSalaryValidator" runat="server" ControlToValidate="txtBaseSalaryFrom" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" />
<asp:RangeValidator ID="baseSalaryToValidator1" runat="server" ControlToValidate="txtBaseSalaryTo2" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" />
<asp:TextBox ID="txtBaseSalaryTo2" runat="server" />
<asp:Label ID="lblCurrentPosition" runat="server" />
<asp:RequiredFieldValidator ID="BaseSalaryFromvalidator1" runat="server" ControlToValidate="txtBaseSalaryFrom" ErrorMessage="*" />
<asp:RequiredFieldValidator ID="BaseSalaryTovalidator2" runat="server" ControlToValidate="txtBaseSalaryTo2" ErrorMessage="*" />
<asp:CheckBox ID="chkIsSalaryforAdCopy" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
