<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.Company.EditCompanyUser2" %>
<%@ Register TagPrefix="uc" TagName="CompanyTop" Src="~/UI/Templates/CompanyTop.ascx" %>
<%@ Register TagPrefix="uc" TagName="CompanyUserAccount" Src="~/UI/UserControls/CompanyUserAccount.ascx" %>
<%@ Register TagPrefix="uc" TagName="Template_Bottom" Src="~/UI/Templates/Template_Bottom.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<uc:CompanyTop ID="Template_Top1" runat="server" />
<asp:Localize ID="resources1" runat="server" Text="<%$ Resources:resources1 %>" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="lblException" runat="server" />
<uc:CompanyUserAccount ID="userAccount" runat="server" EditMode="true" />
<uc:Template_Bottom ID="Template_Bottom1" runat="server" />
</form>
</body>
</html>
