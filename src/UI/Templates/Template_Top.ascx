<%@ Control Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Templates.Template_Top" %>
<div id="top"><a href="/en/UI/LandingPage.aspx">BrilaBex</a>
<asp:Label ID="Label1" runat="server" /> <asp:Label ID="lblUser" runat="server" /> <asp:HyperLink ID="lnkMyHome" runat="server" />
<a id="toggleLoginLogout" runat="server" href="#"><asp:Label ID="lblToggleLoginLogout" runat="server" /></a></div>
