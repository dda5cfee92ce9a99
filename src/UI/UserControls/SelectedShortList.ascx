<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.SelectedShortList" %>
<asp:DataGrid ID="shortListDataGrid" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateColumn HeaderText="Rank"><ItemTemplate><%# Container.ItemIndex + 1 %></ItemTemplate></asp:TemplateColumn>
<asp:HyperLinkColumn DataTextField="CandidateFullName" HeaderText="Candidate" />
<asp:BoundColumn DataField="Weighting" HeaderText="Score" />
<asp:BoundColumn DataField="InvitationStatus" HeaderText="Invitation" />
</Columns>
</asp:DataGrid>
