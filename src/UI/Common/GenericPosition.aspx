<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="GenericPosition" Src="~/UserControls/Common/GenericPosition.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">Generic Position</Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<uc:GenericPosition ID="GenericPosition1" runat="server" />
<input type="button" value="Continue" onclick="var o = new URLSearchParams(location.search).get('OPTION'); location.href = o ? o.replace('~', '/en') : '/en/UI/Company/NewJob/CompanyPositionTitle.aspx';" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
