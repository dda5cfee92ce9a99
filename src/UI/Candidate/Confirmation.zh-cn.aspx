<%@ Page Language="C#" %>
<!DOCTYPE html>
<html><head runat="server"><title>BrilaBex</title></head>
<body><form id="form1" runat="server"><p><asp:Literal ID="msg" runat="server" Text="谢谢！简历范例已发送到您的电子邮箱。" /></p></form></body></html>
