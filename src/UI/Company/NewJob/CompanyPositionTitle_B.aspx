<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.CompanyPositionTitle_B" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyNav" Src="~/UI/Templates/CompanyNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">Position Title</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"><uc:CompanyNav ID="CompanyNav1" runat="server" /></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Image ID="imgQuestion" runat="server" />
<asp:RadioButtonList ID="radPositionNameList" runat="server" />
<asp:Button ID="btnBack" runat="server" Text="Back" />
<asp:Button ID="btnNext_title_b" runat="server" Text="Next" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
