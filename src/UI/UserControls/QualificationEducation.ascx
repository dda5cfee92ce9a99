<%@ Control Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.UserControls.QualificationEducation" %>
<%@ Register TagPrefix="sdl" Namespace="scirecdotnet.Web.DropDownLists" Assembly="BrilaBex" %>
<asp:TextBox ID="txtGradYear" runat="server" />
<asp:RegularExpressionValidator ID="regValGradYr" runat="server" ControlToValidate="txtGradYear" ValidationExpression="^\d{4}$" ErrorMessage="*" />
<asp:RangeValidator ID="rngValGradYr" runat="server" ControlToValidate="txtGradYear" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" />
<asp:CustomValidator ID="RequiredFieldValidator1" runat="server" ErrorMessage="*" />
<sdl:WebDropDownList_DegreeMaster ID="cmbDegree" runat="server" />
<asp:TextBox ID="txtMajor" runat="server" />
<asp:TextBox ID="txtSchoolprogram" runat="server" />
<asp:TextBox ID="txtCertification" runat="server" />
<asp:TextBox ID="txtYearCertification" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtGradYear" ValidationExpression="^\d{4}$" ErrorMessage="*" />
<asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtGradYear" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Double" />
<asp:CustomValidator ID="cmbDegreevalidator1" runat="server" ErrorMessage="*" />
