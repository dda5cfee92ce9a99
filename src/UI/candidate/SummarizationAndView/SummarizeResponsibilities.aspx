<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.SummarizeResponsibilities" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<asp:Repeater ID="rptProfessionalExp" runat="server" />
<asp:Panel ID="pnlProfessionalExp" runat="server" />
<asp:Repeater ID="rptResponse" runat="server" />
<asp:Repeater ID="rptAchievements" runat="server" />
<asp:Repeater ID="rptProExpWinningAttributes" runat="server" />
<table><tr><td id="proExperience" runat="server"></td></tr></table>
<table><tr><td id="totalNumbers" runat="server"></td></tr></table>
<asp:Literal ID="ltlLink" runat="server" />
</form>
</body>
</html>
