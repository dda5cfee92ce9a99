<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<h1>Entry updated</h1>
<p>Entry: <%= HttpUtility.HtmlEncode(Convert.ToString(Context.Items["entry"])) %></p>
<p>Job position: <%= HttpUtility.HtmlEncode(Convert.ToString(Context.Items["jobposition"])) %></p>
<p>Status: <%= HttpUtility.HtmlEncode(Convert.ToString(Context.Items["isactive"])) %>, displayed: <%= Context.Items["isdisplayed"] %></p>
<p><a href="/en/UI/admin/ManageData/ManageDataSearch.aspx?option=<%= HttpUtility.UrlEncode(Convert.ToString(Context.Items["category"])) %>">Manage data</a></p>
</body>
</html>
