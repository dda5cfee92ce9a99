<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.EditJobSpec" %>
<%@ Register TagPrefix="uc" TagName="CompanyNav" Src="~/UI/Templates/CompanyNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<p>Discard the job specification you are writing and start a new one?</p>
<asp:Button ID="btnNo" runat="server" Text="No, go on with it" />
<asp:Button ID="btnYes" runat="server" Text="Yes, start a new one" />
</form>
</body>
</html>
