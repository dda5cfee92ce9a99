<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.LongList" %>
<asp:DataGrid ID="dgLongList" runat="server" AutoGenerateColumns="false" DataKeyField="CandidateSid" AllowPaging="true" PageSize="500" PagerStyle-Visible="false">
<Columns>
<asp:TemplateColumn HeaderText="Rank"><ItemTemplate><%# Container.ItemIndex + 1 %></ItemTemplate></asp:TemplateColumn>
<asp:HyperLinkColumn DataTextField="CandidateFullName" HeaderText="Candidate" />
<asp:BoundColumn DataField="Weighting" HeaderText="Score" />
<asp:TemplateColumn HeaderText="Remove"><ItemTemplate><asp:CheckBox ID="RemoveSingle" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><HeaderTemplate><asp:CheckBox ID="CheckAll" runat="server" Text="Short list" /></HeaderTemplate><ItemTemplate><asp:CheckBox ID="CheckSingle" runat="server" Checked='<%# Eval("IsSelected") %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<input type="hidden" id="DeSelectALL" runat="server" />
<input type="hidden" id="SelectALL" runat="server" />
