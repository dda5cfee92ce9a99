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
<asp:Localize ID="Localize3" runat="server" />
<asp:Localize ID="Localize1" runat="server" />
<asp:Localize ID="Localize4" runat="server" />
<asp:Localize ID="Localize5" runat="server" />
<asp:Localize ID="Localize6" runat="server" />
<asp:Localize ID="Localize7" runat="server" />
<asp:Localize ID="Localize8" runat="server" />
<asp:Localize ID="Localize9" runat="server" />
<asp:Localize ID="Localize10" runat="server" />
<asp:Localize ID="Localize11" runat="server" />
<asp:Localize ID="Localize2" runat="server" />
<uc:Template_Bottom ID="Template_Bottom1" runat="server" />
</form>
</body>
</html>
