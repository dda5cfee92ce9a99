<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Common.HelpShow" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<asp:Label ID="lblHelp" runat="server" />
</form>
</body>
</html>
