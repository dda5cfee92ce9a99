<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.Templates.BrilaBexDashboard" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<div id="header"><a href="/en/UI/LandingPage.aspx">BrilaBex</a> <asp:PlaceHolder ID="PlaceHolder1" runat="server" /></div>
<h1><Template:ContentRegion ID="title" runat="server" /></h1>
<table><tr>
  <td id="left" valign="top"><Template:ContentRegion ID="leftpanel" runat="server" /></td>
  <td id="main" valign="top">
    <Template:ContentRegion ID="ManagementConsole" runat="server" />
    <Template:ContentRegion ID="Contentregion1" runat="server" />
    <Template:ContentRegion ID="body" runat="server" />
  </td>
</tr></table>
<div id="footer"><asp:Localize runat="server" Text="<%$ Resources:Resources, Copyright %>" /></div>
