<%@ Page Language="C#" AutoEventWireup="true" Inherits="BrilaBex.UI.Company.OpenPositionsPrint" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Open Positions</title></head>
<body onload="window.print()">
<form id="form1" runat="server">
<asp:Localize ID="Localize1" runat="server" Text="Open Positions" />
<asp:DataGrid ID="dgOpenPositions" runat="server" AutoGenerateColumns="false" OnItemDataBound="dgOpenPositions_ItemDataBound">
<Columns>
<asp:BoundColumn DataField="CreationDate" HeaderText="Created" DataFormatString="{0:yyyy-MM-dd}" />
<asp:BoundColumn DataField="Sid" HeaderText="Job #" />
<asp:BoundColumn DataField="Title" HeaderText="Title" />
<asp:BoundColumn DataField="Submitter" HeaderText="Submitter" />
<asp:BoundColumn DataField="IsApplicantsExists" HeaderText="Applicants" />
<asp:BoundColumn DataField="IsLongListExists" HeaderText="Long List" />
<asp:BoundColumn DataField="Status" HeaderText="Status" />
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
