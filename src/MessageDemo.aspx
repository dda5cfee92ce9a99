<%@ Page Language="C#" Inherits="Default3" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>BrilaBex</title></head>
<body>
  <p>Thank you for your interest in BrilaBex.</p>
</body>
</html>
