<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.JobSpecApplicants" %>
<asp:DataGrid ID="dgLongList" runat="server" AutoGenerateColumns="true" />
