<%@ Page Language="C#" %>
<!DOCTYPE html>
<html><head><title>BrilaBex</title></head>
<body><p>Thank you. Your sample CV has been sent to your e-mail address.</p></body></html>
