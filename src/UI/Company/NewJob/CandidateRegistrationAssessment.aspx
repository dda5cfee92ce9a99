<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Company.NewJob.RankingDisplayModifyCharacteristics" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
</form>
</body>
</html>
