<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.CandidateAppliedJobHistory" %>
<asp:Label ID="noFound" runat="server" Visible="false" Text="<%$ Resources:None %>" />
<asp:Panel ID="pnlAppliedJob" runat="server">
<asp:Localize runat="server" Text="<%$ Resources:Sorted %>" /> <asp:Label ID="lblSortBy" runat="server" />
<asp:DataGrid ID="browseCandidateDataGrid" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
 OnSortCommand="Sort_Grid" OnItemDataBound="BrowseCompanyDataGrid_ItemDataBound">
<Columns>
<asp:BoundColumn DataField="DateApplied" HeaderText="<%$ Resources:Date %>" SortExpression="DateApplied" DataFormatString="{0:yyyy-MM-dd}" />
<asp:BoundColumn DataField="JobPositionSid" HeaderText="<%$ Resources:Id %>" />
<asp:HyperLinkColumn DataTextField="positionName" HeaderText="<%$ Resources:JobTitle %>" SortExpression="positionName" />
<asp:BoundColumn DataField="Status" HeaderText="<%$ Resources:Status %>" SortExpression="Status" />
<asp:BoundColumn DataField="Reward" HeaderText="<%$ Resources:Reward %>" />
<asp:BoundColumn DataField="CompanyName" HeaderText="<%$ Resources:Company %>" SortExpression="CompanyName" />
<asp:BoundColumn DataField="CompanySid" />
<asp:BoundColumn DataField="Prefix" />
</Columns>
</asp:DataGrid>
</asp:Panel>
<input type="hidden" id="candidateSidValue" runat="server" />
