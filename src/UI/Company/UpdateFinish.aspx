<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.Company.UpdateFinish" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="Template_Bottom" Src="~/UI/Templates/Template_Bottom.ascx" %>
<%@ Register TagPrefix="uc" TagName="Template_Top" Src="~/UI/Templates/Template_Top.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server"><asp:Localize runat="server" Text="<%$ Resources:Title %>" /></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<p><asp:Localize runat="server" Text="<%$ Resources:Body %>" /></p>
<uc:Template_Top ID="Template_Top1" runat="server" />
<asp:Localize ID="resources1" runat="server" />
<uc:Template_Bottom ID="Template_Bottom1" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
