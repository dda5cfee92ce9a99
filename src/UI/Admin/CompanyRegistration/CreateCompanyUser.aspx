<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<h1>Create the company's user</h1>
<p>Company: <%= HttpUtility.HtmlEncode(Convert.ToString(Context.Items["companyname"])) %> <%= HttpUtility.HtmlEncode(Convert.ToString(Context.Items["division"])) %></p>
<p>Address: <%= HttpUtility.HtmlEncode(Convert.ToString(Context.Items["address"])) %>, <%= HttpUtility.HtmlEncode(Convert.ToString(Context.Items["city"])) %>, <%= HttpUtility.HtmlEncode(Convert.ToString(Context.Items["state"])) %>, <%= HttpUtility.HtmlEncode(Convert.ToString(Context.Items["country"])) %> <%= HttpUtility.HtmlEncode(Convert.ToString(Context.Items["zipcode"])) %></p>
<p>Phone: <%= HttpUtility.HtmlEncode(Convert.ToString(Context.Items["phone"])) %> Fax: <%= HttpUtility.HtmlEncode(Convert.ToString(Context.Items["fax"])) %></p>
</body>
</html>
