<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.PublishPosition" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyNav" Src="~/UI/Templates/CompanyNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Publish Position
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"><uc:CompanyNav ID="CompanyNav1" runat="server" /></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:RadioButton ID="radYes" runat="server" GroupName="publish" Text="<%$ Resources:radYes %>" />
<asp:RadioButton ID="radNo" runat="server" GroupName="publish" Text="<%$ Resources:radNo %>" />
<asp:Image ID="imgQuestion" runat="server" />
<asp:Button ID="btnNext" runat="server" Text="Next" />
<asp:Button ID="btnBack" runat="server" Text="Back" />
<asp:Localize runat="server" Text="<%$ Resources:txtUrl %>" /> <asp:TextBox ID="txtUrl" runat="server" />
<asp:Label ID="lblCurrentPosition" runat="server" />
<asp:Label ID="lblMinimumRequirement" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
