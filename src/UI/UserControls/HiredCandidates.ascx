<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.HiredCandidates" %>
<asp:DataGrid ID="dgLongList" runat="server" AutoGenerateColumns="true" />
