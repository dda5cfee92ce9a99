<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.ShortList" %>
<asp:DataGrid ID="shortListDataGrid" runat="server" AutoGenerateColumns="true" />
