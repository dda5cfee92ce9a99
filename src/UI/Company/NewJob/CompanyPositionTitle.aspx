<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.CompanyPositionTitle" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="JobMatrixSelect" Src="~/UserControls/Common/JobMatrixSelect.ascx" %>
<%@ Register TagPrefix="uc" TagName="CompanyNav" Src="~/UI/Templates/CompanyNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Company Position Title
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"><uc:CompanyNav ID="CompanyNav1" runat="server" /></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Image ID="imgQuestion" runat="server" />
<asp:Button ID="btnNext" runat="server" Text="Next" />
<uc:JobMatrixSelect ID="JobMatrixSelect1" runat="server" isShowLocation="true" />
Job title: <asp:TextBox ID="txtJobTitle" runat="server" />
<asp:Panel ID="pnlCopy" runat="server">Copy an earlier job: <select id="jobLibrary" runat="server"></select>
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="jobLibrary" ErrorMessage="*" ValidationGroup="copy" />
<asp:Button ID="buttonCopy" runat="server" Text="Copy" /></asp:Panel>
<asp:CustomValidator ID="CustomValidator" runat="server" ErrorMessage="*" />
<asp:RegularExpressionValidator ID="valJobPoints1" runat="server" ControlToValidate="txtJobPoints" ErrorMessage="*" ValidationExpression="\d*" />
Job points: <asp:TextBox ID="txtJobPoints" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
