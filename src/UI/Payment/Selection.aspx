<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.Payment.Selection" %>
<%@ Register TagPrefix="uc" TagName="Template_Bottom" Src="~/UI/Templates/Template_Bottom.ascx" %>
<%@ Register TagPrefix="uc" TagName="Template_Top" Src="~/UI/Templates/Template_Top.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="form1" runat="server">
<uc:Template_Top ID="Template_Top1" runat="server" />
<h2><asp:Localize ID="resources1" runat="server" Text="Thank you for your purchase" /></h2>
<p><asp:Localize ID="Localize2" runat="server" Text="Your posting plan is active." />
<asp:Localize ID="Localize1" runat="server" Text="You can now post jobs with the postings of your plan." /></p>
<p><asp:Localize ID="Localize3" runat="server" Text="Start a job specification from your company home page." /></p>
<uc:Template_Bottom ID="Template_Bottom1" runat="server" />
</form>
</body>
</html>
