<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.SummarizeCompanyQualifications" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<asp:Panel ID="pnlQualifications" runat="server" />
</form>
</body>
</html>
