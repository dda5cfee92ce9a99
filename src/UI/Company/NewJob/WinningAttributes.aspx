<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.WinningAttributes" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyNav" Src="~/UI/Templates/CompanyNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<script type="text/javascript" src="/en/UI/Company/NewJob/jobspec.js"></script>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="leftpanel" runat="server"><uc:CompanyNav ID="CompanyNav1" runat="server" /></Template:ContentRegion>
<Template:ContentRegion ID="title" runat="server"><asp:Localize runat="server" Text="<%$ Resources:Title %>" /></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Label ID="lblCurrentPosition" runat="server" />
<asp:Localize runat="server" Text="<%$ Resources:Offered %>" /> <asp:ListBox ID="lstWinningAttributes" runat="server" ClientIDMode="Static" SelectionMode="Multiple" />
<input type="button" value="<%= GetLocalResourceObject("BtnAdd") %>" onclick="moveSelected('lstWinningAttributes','lstSelectedWinningAttributes')" />
<input type="button" value="<%= GetLocalResourceObject("BtnRemove") %>" onclick="moveSelected('lstSelectedWinningAttributes','lstWinningAttributes')" />
<asp:Localize runat="server" Text="<%$ Resources:Chosen %>" /> <asp:ListBox ID="lstSelectedWinningAttributes" runat="server" ClientIDMode="Static" />
<input type="button" value="<%= GetLocalResourceObject("BtnUp") %>" onclick="moveOption('lstSelectedWinningAttributes',-1)" />
<input type="button" value="<%= GetLocalResourceObject("BtnDown") %>" onclick="moveOption('lstSelectedWinningAttributes',1)" />
<asp:Button ID="btnBack" runat="server" Text="<%$ Resources:Back %>" />
<asp:LinkButton ID="btnNext" runat="server" Text="<%$ Resources:Next %>" OnClientClick="buildHiddenString('lstSelectedWinningAttributes','hdWinningAttributes')" />
<input type="hidden" id="hdWinningAttributes" runat="server" ClientIDMode="Static" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
