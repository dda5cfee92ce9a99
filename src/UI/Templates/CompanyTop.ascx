<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.Templates.CompanyTop" %>
<a id="toggleLoginLogout" runat="server" href="#"><asp:Label ID="lblToggleLoginLogout" runat="server" /></a>
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="lblUser" runat="server" />
<asp:HyperLink ID="lnkMyHome" runat="server" />
