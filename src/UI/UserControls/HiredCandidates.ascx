<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.HiredCandidates" %>
<asp:DataGrid ID="dgLongList" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="CandidateFullName" HeaderText="Candidate" />
<asp:TemplateColumn HeaderText="Hired"><ItemTemplate><%# SetHiredCandidateText((bool)Eval("IsHired"), Convert.ToDouble(Eval("Salary")), (DateTime)Eval("StartDate")) %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Retention"><ItemTemplate><%# SetRetainedCandidateText(Convert.ToBoolean(Eval("IsRetained"))) %></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
