<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Company.Popups.PrintShortList" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<asp:Label ID="lblPositionTitle" runat="server" />
<asp:Label ID="lblCompanyName" runat="server" />
<asp:Label ID="lblPositionID" runat="server" />
<asp:Image ID="imgCompany" runat="server" />
</form>
</body>
</html>
