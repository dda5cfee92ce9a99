<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.SummarizeReferences" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<asp:Repeater ID="rptReferences" runat="server" />
<asp:Panel ID="pnlReferences" runat="server" />
<asp:Literal ID="ltlLink" runat="server" />
</form>
</body>
</html>
