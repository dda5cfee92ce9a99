<%@ Control Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.UserControls.QualificationEducation" %>
<%@ Register TagPrefix="sdl" Namespace="scirecdotnet.Web.DropDownLists" Assembly="BrilaBex" %>
<table>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:L1 %>" /></td><td><asp:TextBox ID="txtGradYear" runat="server" />
<asp:RegularExpressionValidator ID="regValGradYr" runat="server" ControlToValidate="txtGradYear" ValidationExpression="^\d{4}$" ErrorMessage="*" />
<asp:RangeValidator ID="rngValGradYr" runat="server" ControlToValidate="txtGradYear" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtGradYear" ValidationExpression="^\d{4}$" ErrorMessage="*" />
<asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtGradYear" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:L2 %>" /></td><td><sdl:WebDropDownList_DegreeMaster ID="cmbDegree" runat="server" />
<asp:CustomValidator ID="RequiredFieldValidator1" runat="server" ErrorMessage="*" />
<asp:CustomValidator ID="cmbDegreevalidator1" runat="server" ErrorMessage="*" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:L3 %>" /></td><td><asp:TextBox ID="txtMajor" runat="server" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:L4 %>" /></td><td><asp:TextBox ID="txtSchoolprogram" runat="server" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:L5 %>" /></td><td><asp:TextBox ID="txtCertification" runat="server" /></td></tr>
<tr><td><asp:Localize runat="server" Text="<%$ Resources:L6 %>" /></td><td><asp:TextBox ID="txtYearCertification" runat="server" /></td></tr>
</table>
