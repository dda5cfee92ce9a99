<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.ModifyResponsibilities" %>
<%= strResponseFinal %><%= strResponseFinal1 %><%= strResponseFinal2 %>
<asp:CustomValidator ID="goalsTotalValidator" runat="server" ErrorMessage="*" />
<asp:Button ID="btnRecalculate" runat="server" Text="Recalculate" /> <asp:Button ID="SaveNClose" runat="server" Text="Save NClose" />
<%= strResponseFinal3 %>
