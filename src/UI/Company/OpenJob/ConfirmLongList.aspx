<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.ConfirmLongList" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex - Long list</title></head>
<body>
<form id="Form1" runat="server">
<p>Add <asp:Label ID="lblCandidateName" runat="server" /> to the long list? The candidate is sent an invitation to the job.</p>
<asp:Button ID="btnAddToLongList" runat="server" Text="Add to long list" />
</form>
</body>
</html>
