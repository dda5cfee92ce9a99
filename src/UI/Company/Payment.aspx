<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.Company.Payment" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="amount" runat="server" />
</form>
</body>
</html>
