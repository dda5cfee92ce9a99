<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyHome_LeftPanel" Src="~/UI/Templates/CompanyHome_LeftPanel.ascx" %>
<%@ Register TagPrefix="uc" TagName="AdvancedJobSpecStatus" Src="~/UI/UserControls/AdvancedJobSpecStatus.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">Company Home</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server">
<uc:CompanyHome_LeftPanel ID="CompanyHome_LeftPanel1" runat="server" />
</Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">Welcome, <%= Server.HtmlEncode(Convert.ToString(Session["LOGIN_USERNAME"])) %>.
<uc:AdvancedJobSpecStatus ID="AdvancedJobSpecStatus1" runat="server" /></Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
