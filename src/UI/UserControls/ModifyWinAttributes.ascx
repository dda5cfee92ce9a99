<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.ModifyWinAttributes" %>
<%= strWinnAttributes %>
<asp:Button ID="SaveNClose" runat="server" Text="Save NClose" />
<asp:CustomValidator ID="valCustWinAttrib" runat="server" ErrorMessage="*" />
