<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.JobSpecApplicants" %>
<asp:DataGrid ID="dgLongList" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20">
<Columns>
<asp:TemplateColumn HeaderText="Rank"><ItemTemplate><%# Container.ItemIndex + 1 %></ItemTemplate></asp:TemplateColumn>
<asp:HyperLinkColumn DataTextField="CandidateFullName" HeaderText="Candidate" />
<asp:BoundColumn DataField="Weighting" HeaderText="Score" />
</Columns>
</asp:DataGrid>
