<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.Company.RegisterFinish" %>
<%@ Register TagPrefix="uc" TagName="CompanyTop" Src="~/UI/Templates/CompanyTop.ascx" %>
<%@ Register TagPrefix="uc" TagName="Template_Bottom" Src="~/UI/Templates/Template_Bottom.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<uc:CompanyTop ID="Template_Top1" runat="server" />
<asp:Localize ID="resources1" runat="server" />
<h2><asp:Localize ID="Localize3" runat="server" Text="<%$ Resources:Localize3 %>" /></h2>
<p><asp:Localize ID="Localize1" runat="server" Text="<%$ Resources:Localize1 %>" /></p>
<p><asp:Localize ID="Localize4" runat="server" Text="<%$ Resources:Localize4 %>" /></p>
<ol>
<li><asp:Localize ID="Localize5" runat="server" Text="<%$ Resources:Localize5 %>" /></li>
<li><asp:Localize ID="Localize6" runat="server" Text="<%$ Resources:Localize6 %>" /></li>
<li><asp:Localize ID="Localize7" runat="server" Text="<%$ Resources:Localize7 %>" /></li>
<li><asp:Localize ID="Localize8" runat="server" Text="<%$ Resources:Localize8 %>" /></li>
<li><asp:Localize ID="Localize9" runat="server" Text="<%$ Resources:Localize9 %>" /></li>
<li><asp:Localize ID="Localize10" runat="server" Text="<%$ Resources:Localize10 %>" /></li>
</ol>
<p><asp:Localize ID="Localize11" runat="server" Text="<%$ Resources:Localize11 %>" /></p>
<p><asp:Localize ID="Localize2" runat="server" Text="<%$ Resources:Localize2 %>" /></p>
<uc:Template_Bottom ID="Template_Bottom1" runat="server" />
</form>
</body>
</html>
