<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Company.CompanyFAQ" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<h1>Employer FAQ</h1>
<p><b>How do I post a job?</b> Log in, choose New Job Spec and follow the steps, then publish.</p>
<p><b>I forgot my password.</b> Use the password recovery link on the login page.</p>
</form>
</body>
</html>
