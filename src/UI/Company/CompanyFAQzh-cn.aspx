<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.Company.CompanyFAQzh_CN" %>
<%@ Register TagPrefix="uc" TagName="Template_Bottom" Src="~/UI/Templates/Template_Bottom.ascx" %>
<%@ Register TagPrefix="uc" TagName="Template_Top" Src="~/UI/Templates/Template_Top.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<h1>雇主常见问题</h1>
<p><b>如何发布职位？</b>登录后选择“新职位”，按步骤填写后发布。</p>
<p><b>忘记密码怎么办？</b>请使用登录页上的找回密码链接。</p>
<uc:Template_Top ID="Template_Top1" runat="server" />
<asp:Localize ID="resources3a" runat="server" />
<asp:Localize ID="resources1q" runat="server" />
<asp:Localize ID="resources3c" runat="server" />
<uc:Template_Bottom ID="Template_Bottom1" runat="server" />
</form>
</body>
</html>
