<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.Templates.BrilaBex" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="LoudCarrot" Namespace="LoudCarrot.WebControls" Assembly="LoudCarrot.WebControls" %>
<div id="header"><a href="/en/UI/LandingPage.aspx">BrilaBex</a>
  <asp:PlaceHolder ID="PlaceHolder1" runat="server" /><LoudCarrot:NavPath ID="NavPath1" runat="server" Visible="false" /></div>
<h1><Template:ContentRegion ID="title" runat="server" /></h1>
<table><tr>
  <td id="left" valign="top"><Template:ContentRegion ID="leftpanel" runat="server" /></td>
  <td id="main" valign="top"><Template:ContentRegion ID="body" runat="server" /></td>
</tr></table>
<div id="footer"><asp:Localize runat="server" Text="<%$ Resources:Resources, Copyright %>" /></div>
