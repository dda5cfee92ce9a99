<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.EditJobSpec" %>
<%@ Register TagPrefix="uc" TagName="CompanyNav" Src="~/UI/Templates/CompanyNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<asp:Button ID="btnNo" runat="server" Text="No" />
<asp:Button ID="btnYes" runat="server" Text="Yes" />
</form>
</body>
</html>
