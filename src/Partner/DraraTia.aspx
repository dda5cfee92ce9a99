<%@ Page Language="C#" AutoEventWireup="false" Inherits="Partner.DraraTia" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="form1" runat="server">
<h2>Job opening at our partner DraraTia</h2>
<asp:Button ID="btnApply" runat="server" Text="Apply" Visible="false" />
</form>
</body>
</html>
