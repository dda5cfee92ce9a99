<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.SelectedShortList" %>
<asp:DataGrid ID="shortListDataGrid" runat="server" AutoGenerateColumns="true" />
