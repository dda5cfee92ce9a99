<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.RewardBalance" %>
<asp:DataGrid ID="dgRewardBalance" runat="server" AutoGenerateColumns="false">
<Columns><asp:BoundColumn DataField="PositionName" HeaderText="Job" /><asp:BoundColumn DataField="CompanyName" HeaderText="Company" /><asp:BoundColumn DataField="Balance" HeaderText="Reward" /></Columns>
</asp:DataGrid>
