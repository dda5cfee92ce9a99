<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.Templates.CompanyTop" %>
<asp:Label ID="lblToggleLoginLogout" runat="server" />
<a id="toggleLoginLogout" runat="server" href="#">toggle Login Logout</a>
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="lblUser" runat="server" />
<asp:HyperLink ID="lnkMyHome" runat="server" Text="My Home" />
