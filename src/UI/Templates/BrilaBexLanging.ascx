<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.Templates.BrilaBexLanging" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<asp:Literal ID="ltlStylesheetlink" runat="server" /><asp:Literal ID="ltlJavaScript" runat="server" />
<div id="header">BrilaBex</div>
<h1><Template:ContentRegion ID="title" runat="server" /></h1>
<table><tr>
  <td id="left" valign="top"><Template:ContentRegion ID="leftpanel" runat="server" /></td>
  <td id="main" valign="top"><Template:ContentRegion ID="body" runat="server" /></td>
</tr></table>
<div id="footer"><asp:Localize runat="server" Text="<%$ Resources:Resources, Copyright %>" /></div>
