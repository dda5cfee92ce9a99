<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.LandingPage" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBexLanging.ascx">
<Template:ContentRegion ID="title" runat="server"><asp:Localize runat="server" Text="<%$ Resources:Welcome %>" /></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:HiddenField ID="showLogo" runat="server" />
<img id="logo" src="/en/UI/Images/logo.gif" alt="BrilaBex" style="display:none" />
<script type="text/javascript">if (document.getElementById('<%= showLogo.ClientID %>').value == '1') document.getElementById('logo').style.display = '';</script>
<p><asp:Button ID="btnEN" runat="server" Text="EN" OnClick="btnEN_Click" /> <asp:Button ID="btnCN" runat="server" Text="CN" OnClick="btnCN_Click" /></p>
<ul>
  <li><a href="<%= registerURL %>"><asp:Localize runat="server" Text="<%$ Resources:Register %>" /></a></li>
  <li><a href="/en/UI/candidate/CandidateLoginForm.aspx"><asp:Localize runat="server" Text="<%$ Resources:CandidateLogin %>" /></a></li>
  <li><a id="A1" runat="server" href="/en/UI/Company/EmployersLogin.aspx"><asp:Localize runat="server" Text="<%$ Resources:EmployerLogin %>" /></a></li>
</ul>
<asp:DropDownList ID="DropDownList1" runat="server" Visible="false" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
