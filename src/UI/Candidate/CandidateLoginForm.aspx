<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Candidate.CandidateLoginForm" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server"><asp:Localize runat="server" Text="<%$ Resources:Title %>" /></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Image ID="imgCompanyLogo" runat="server" Visible="false" />
<asp:Label ID="message1" runat="server" Text="<%$ Resources:M1 %>" />
<asp:Label ID="message2" runat="server" Visible="false" Text="<%$ Resources:M2 %>" />
<asp:Label ID="message3" runat="server" Visible="false"><%= jobSpecName %></asp:Label>
<asp:Label ID="message4" runat="server" Visible="false" Text="<%$ Resources:M4 %>" />
<asp:Label ID="message5" runat="server" Visible="false" Text="<%$ Resources:M5 %>" />
<asp:Label ID="message6" runat="server" Visible="false" Text="<%$ Resources:M6 %>" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<p><asp:Localize runat="server" Text="<%$ Resources:Email %>" /> <asp:TextBox ID="txtLoginEmail" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtLoginEmail" ErrorMessage="Please enter your e-mail address" Display="None" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtLoginEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Please enter a valid e-mail address" Display="None" /></p>
<p><asp:Localize runat="server" Text="<%$ Resources:Password %>" /> <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
<asp:CustomValidator ID="CustomValidator1" runat="server" ErrorMessage="Email or Password entered is incorrect" Display="None" />
<asp:CustomValidator ID="Customvalidator2" runat="server" ErrorMessage="Please enter your e-mail address and password" Display="None" />
<p><asp:ImageButton ID="btnLogin" runat="server" AlternateText="<%$ Resources:Login %>" ImageUrl="~/UI/Images/login.gif" OnClick="btnLogin_Click" /></p>
<p><a href="RetrieveCandidatePassword.aspx"><asp:Localize runat="server" Text="<%$ Resources:Forgot %>" /></a></p>
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
