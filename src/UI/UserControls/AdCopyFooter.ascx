<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.AdCopyFooter" %>
<asp:Label ID="Label1" runat="server" Text="Keyword:" /> <asp:TextBox ID="txtKeyword" runat="server" />
<asp:TextBox ID="txtIndustry" runat="server" Visible="false" /><asp:TextBox ID="txtFunction" runat="server" Visible="false" />
City: <asp:DropDownList ID="dgdCity" runat="server" />
Industry: <asp:DropDownList ID="dgdIndustry" runat="server" />
Function: <asp:DropDownList ID="dgdFunction" runat="server" />
Salary: <asp:DropDownList ID="dgdSalary" runat="server" DataTextField="Key" DataValueField="Value" />
<asp:Button ID="btnSearch" runat="server" Text="Search" />
<asp:Label ID="lblMessage" runat="server" />
<asp:DataGrid ID="dgOpenPositions" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowCustomPaging="true" PageSize="10" OnItemDataBound="dgOpenPositions_OnItemDataBound">
  <Columns>
    <asp:BoundColumn DataField="CompanyName" HeaderText="Company" />
    <asp:BoundColumn DataField="Industry" HeaderText="Industry" />
    <asp:BoundColumn DataField="SummaryPositionTitle" />
    <asp:TemplateColumn><ItemTemplate><asp:Image ID="imgStar" runat="server" AlternateText="*" /><asp:Image ID="imgFlash" runat="server" AlternateText="!" /></ItemTemplate></asp:TemplateColumn>
    <asp:HyperLinkColumn DataTextField="positionName" HeaderText="Position" />
    <asp:BoundColumn DataField="City" HeaderText="City" />
    <asp:BoundColumn DataField="Func" HeaderText="Function" />
    <asp:BoundColumn DataField="usEquivalent" HeaderText="Salary (US$)" />
    <asp:BoundColumn DataField="Reward" HeaderText="Reward" />
    <asp:BoundColumn DataField="positionSid" Visible="false" />
  </Columns>
</asp:DataGrid>
