<%@ Control Language="C#" AutoEventWireup="false" Inherits="WebServiceTest1.Controls.OpenJobs" %>
<form id="Form1" runat="server">
<asp:Label ID="lblCompany" runat="server" />
<asp:Label ID="noOpenMsg" runat="server" Visible="false" Text="No open positions." />
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" OnPageIndexChanged="DataGrid1_Page">
  <Columns>
    <asp:BoundColumn DataField="CreationDate" HeaderText="Date" />
    <asp:BoundColumn DataField="Description" HeaderText="Position" />
    <asp:BoundColumn DataField="ProvinceName" HeaderText="Province" />
    <asp:BoundColumn DataField="CountryName" HeaderText="Country" />
    <asp:TemplateColumn>
      <ItemTemplate>
        <asp:LinkButton ID="lnkView" runat="server" CommandName="View" CommandArgument='<%# DataBinder.Eval(Container.DataItem, "Sid").ToString() %>' Text="View" />
        <asp:LinkButton ID="lnkApply" runat="server" CommandName="ApplyNow" CommandArgument='<%# DataBinder.Eval(Container.DataItem, "Sid").ToString() %>' Text="Apply Now" />
      </ItemTemplate>
    </asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
</form>
