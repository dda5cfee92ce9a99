<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.Company.Purchase" %>
<%@ Register TagPrefix="uc" TagName="CompanyTop" Src="~/UI/Templates/CompanyTop.ascx" %>
<%@ Register TagPrefix="uc" TagName="Purchase" Src="~/UI/UserControls/Purchase.ascx" %>
<%@ Register TagPrefix="uc" TagName="Template_Bottom" Src="~/UI/Templates/Template_Bottom.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<uc:CompanyTop ID="Template_Top1" runat="server" />
<asp:Localize ID="resources1" runat="server" Text="<%$ Resources:resources1 %>" />
<uc:Purchase ID="userAccount" runat="server" />
<uc:Template_Bottom ID="Template_Bottom1" runat="server" />
</form>
</body>
</html>
