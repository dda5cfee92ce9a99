<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.ModifyCharacteristics" %>
<%= strCharacteristics %>
<asp:CustomValidator ID="valCustPercentage" runat="server" ErrorMessage="*" />
<asp:Button ID="btnSaveNClose" runat="server" Text="Save NClose" />
