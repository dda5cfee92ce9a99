<%@ Control Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.UserControls.AdCopyHeader" %>
<asp:Panel ID="pnlHidden" runat="server" Visible="false">
<table width="100%"><tr><td><asp:PlaceHolder ID="plhLeft" runat="server" /></td><td><asp:PlaceHolder ID="plhMidLeft" runat="server" /></td><td><asp:PlaceHolder ID="plhRight" runat="server" /></td></tr></table>
<table width="100%"><asp:PlaceHolder ID="plhDetails" runat="server" /></table>
</asp:Panel>
