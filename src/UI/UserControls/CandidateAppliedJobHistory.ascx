<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.CandidateAppliedJobHistory" %>
<asp:Label ID="noFound" runat="server" Visible="false" Text="You have not applied for any job yet." />
<asp:Panel ID="pnlAppliedJob" runat="server">
Sorted by: <asp:Label ID="lblSortBy" runat="server" />
<asp:DataGrid ID="browseCandidateDataGrid" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
 OnSortCommand="Sort_Grid" OnItemDataBound="BrowseCompanyDataGrid_ItemDataBound">
<Columns>
<asp:BoundColumn DataField="DateApplied" HeaderText="Date Applied" SortExpression="DateApplied" DataFormatString="{0:yyyy-MM-dd}" />
<asp:BoundColumn DataField="JobPositionSid" HeaderText="Job ID" />
<asp:HyperLinkColumn DataTextField="positionName" HeaderText="Job Title" SortExpression="positionName" />
<asp:BoundColumn DataField="Status" HeaderText="Status" SortExpression="Status" />
<asp:BoundColumn DataField="Reward" HeaderText="Reward" />
<asp:BoundColumn DataField="CompanyName" HeaderText="Company" SortExpression="CompanyName" />
<asp:BoundColumn DataField="CompanySid" />
<asp:BoundColumn DataField="Prefix" />
</Columns>
</asp:DataGrid>
</asp:Panel>
<input type="hidden" id="candidateSidValue" runat="server" />
