<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.TrackAndRedirect" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
