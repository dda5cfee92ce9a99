<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Candidate.SummarizationAndView.SummarizeQualifications" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<asp:Repeater ID="rptQualification" runat="server" />
<asp:Panel ID="pnlQualifications" runat="server" />
<table><tr><td id="tdQualification" runat="server"></td></tr></table>
<asp:Literal ID="ltllink" runat="server" />
</form>
</body>
</html>
