<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.JobFeed" %>
<asp:DataGrid ID="dgOpenPositions" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:BoundColumn DataField="CreationDate" HeaderText="Date" />
    <asp:HyperLinkColumn DataTextField="Description" HeaderText="Position" DataNavigateUrlField="Sid" DataNavigateUrlFormatString="/en/UI/Company/Buffer/JobSummary.aspx?positionsid={0}" />
  </Columns>
</asp:DataGrid>
