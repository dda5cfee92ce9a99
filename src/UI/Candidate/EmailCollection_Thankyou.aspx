<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.Candidate.EmailCollection_Thankyou" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
</form>
</body>
</html>
