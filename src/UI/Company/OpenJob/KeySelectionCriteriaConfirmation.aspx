<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.KeySelectionCriteriaConfirmation" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyNav" Src="~/UI/Templates/CompanyNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
<asp:Localize runat="server" Text="<%$ Resources:Title %>" />
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"><uc:CompanyNav ID="CompanyNav1" runat="server" /></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Image ID="imgQuestion" runat="server" />
<asp:Label ID="lblCurrentPosition" runat="server" />
<asp:Localize runat="server" Text="<%$ Resources:Confirm %>" /> <asp:RadioButton ID="radYes" runat="server" GroupName="publish" Text="<%$ Resources:radYes %>" />
<asp:RadioButton ID="radNo" runat="server" GroupName="publish" Text="<%$ Resources:radNo %>" />
<asp:Button ID="btnBack" runat="server" Text="<%$ Resources:btnBack %>" />
<asp:Button ID="btnNext" runat="server" Text="<%$ Resources:btnNext %>" />
<asp:Label ID="lblLocation" runat="server" />
<asp:Label ID="lblDegree" runat="server" />
<asp:Label ID="lblProfCert" runat="server" />
<asp:Label ID="lblPrefMajor" runat="server" />
<asp:Label ID="lblLanguage0" runat="server" />
<asp:Label ID="lblLanguage1" runat="server" />
<asp:Label ID="lblLanguage2" runat="server" />
<asp:Label ID="lblSalaryRange" runat="server" />
<asp:Panel ID="pnlWinningAttributes" runat="server"><asp:Localize runat="server" Text="<%$ Resources:WinningAttributes %>" />
<asp:Panel ID="pnlWinningAttributes1" runat="server" Visible="false"><asp:Label ID="lblWiningAttributes1" runat="server" /> <asp:Panel ID="pnlYears1" runat="server" Visible="false"><asp:Localize runat="server" Text="<%$ Resources:Years %>" /> <asp:TextBox ID="txtYear1" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtYear1" ErrorMessage="*" ValidationExpression="\d*" /></asp:Panel><asp:Label ID="lblYears1" runat="server" Visible="false" Text="<%$ Resources:NotKey %>" /></asp:Panel>
<asp:Panel ID="pnlWinningAttributes2" runat="server" Visible="false"><asp:Label ID="lblWiningAttributes2" runat="server" /> <asp:Panel ID="pnlYears2" runat="server" Visible="false"><asp:Localize runat="server" Text="<%$ Resources:Years %>" /> <asp:TextBox ID="txtYear2" runat="server" /> <asp:RegularExpressionValidator ID="Regularexpressionvalidator2" runat="server" ControlToValidate="txtYear2" ErrorMessage="*" ValidationExpression="\d*" /></asp:Panel><asp:Label ID="lblYears2" runat="server" Visible="false" Text="<%$ Resources:NotKey %>" /></asp:Panel>
<asp:Panel ID="pnlWinningAttributes3" runat="server" Visible="false"><asp:Label ID="lblWiningAttributes3" runat="server" /> <asp:Panel ID="pnlYears3" runat="server" Visible="false"><asp:Localize runat="server" Text="<%$ Resources:Years %>" /> <asp:TextBox ID="txtYear3" runat="server" /> <asp:RegularExpressionValidator ID="Regularexpressionvalidator3" runat="server" ControlToValidate="txtYear3" ErrorMessage="*" ValidationExpression="\d*" /></asp:Panel><asp:Label ID="lblYears3" runat="server" Visible="false" Text="<%$ Resources:NotKey %>" /></asp:Panel>
<asp:Panel ID="pnlWinningAttributes4" runat="server" Visible="false"><asp:Label ID="lblWiningAttributes4" runat="server" /> <asp:Panel ID="pnlYears4" runat="server" Visible="false"><asp:Localize runat="server" Text="<%$ Resources:Years %>" /> <asp:TextBox ID="txtYear4" runat="server" /> <asp:RegularExpressionValidator ID="Regularexpressionvalidator4" runat="server" ControlToValidate="txtYear4" ErrorMessage="*" ValidationExpression="\d*" /></asp:Panel><asp:Label ID="lblYears4" runat="server" Visible="false" Text="<%$ Resources:NotKey %>" /></asp:Panel>
<asp:Panel ID="pnlWinningAttributes5" runat="server" Visible="false"><asp:Label ID="lblWiningAttributes5" runat="server" /> <asp:Panel ID="pnlYears5" runat="server" Visible="false"><asp:Localize runat="server" Text="<%$ Resources:Years %>" /> <asp:TextBox ID="txtYear5" runat="server" /> <asp:RegularExpressionValidator ID="Regularexpressionvalidator5" runat="server" ControlToValidate="txtYear5" ErrorMessage="*" ValidationExpression="\d*" /></asp:Panel><asp:Label ID="lblYears5" runat="server" Visible="false" Text="<%$ Resources:NotKey %>" /></asp:Panel>
<asp:Panel ID="pnlWinningAttributes6" runat="server" Visible="false"><asp:Label ID="lblWiningAttributes6" runat="server" /> <asp:Panel ID="pnlYears6" runat="server" Visible="false"><asp:Localize runat="server" Text="<%$ Resources:Years %>" /> <asp:TextBox ID="txtYear6" runat="server" /> <asp:RegularExpressionValidator ID="Regularexpressionvalidator6" runat="server" ControlToValidate="txtYear6" ErrorMessage="*" ValidationExpression="\d*" /></asp:Panel><asp:Label ID="lblYears6" runat="server" Visible="false" Text="<%$ Resources:NotKey %>" /></asp:Panel>
<asp:Panel ID="pnlWinningAttributes7" runat="server" Visible="false"><asp:Label ID="lblWiningAttributes7" runat="server" /> <asp:Panel ID="pnlYears7" runat="server" Visible="false"><asp:Localize runat="server" Text="<%$ Resources:Years %>" /> <asp:TextBox ID="txtYear7" runat="server" /> <asp:RegularExpressionValidator ID="Regularexpressionvalidator7" runat="server" ControlToValidate="txtYear7" ErrorMessage="*" ValidationExpression="\d*" /></asp:Panel><asp:Label ID="lblYears7" runat="server" Visible="false" Text="<%$ Resources:NotKey %>" /></asp:Panel>
<asp:Panel ID="pnlWinningAttributes8" runat="server" Visible="false"><asp:Label ID="lblWiningAttributes8" runat="server" /> <asp:Panel ID="pnlYears8" runat="server" Visible="false"><asp:Localize runat="server" Text="<%$ Resources:Years %>" /> <asp:TextBox ID="txtYear8" runat="server" /> <asp:RegularExpressionValidator ID="Regularexpressionvalidator8" runat="server" ControlToValidate="txtYear8" ErrorMessage="*" ValidationExpression="\d*" /></asp:Panel><asp:Label ID="lblYears8" runat="server" Visible="false" Text="<%$ Resources:NotKey %>" /></asp:Panel>
</asp:Panel>
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
