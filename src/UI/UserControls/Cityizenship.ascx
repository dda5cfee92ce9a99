<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.CityList" %>
<asp:ListBox ID="CityListBox1" runat="server" />
