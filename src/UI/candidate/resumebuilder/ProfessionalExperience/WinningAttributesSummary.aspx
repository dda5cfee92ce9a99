<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.WinningAttributesSummary" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<script type="text/javascript" src="/en/UI/Company/NewJob/jobspec.js"></script>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server"><asp:Localize runat="server" Text="<%$ Resources:Title %>" /></Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Image ID="imgQuestion" runat="server" />
<asp:Label ID="lblJobPosition" runat="server" />
<asp:Button ID="btnBack" runat="server" Text="<%$ Resources:Back %>" />
<asp:Button ID="btnNext" runat="server" Text="<%$ Resources:Next %>" />
<asp:Localize runat="server" Text="<%$ Resources:Offered %>" /> <asp:ListBox ID="lstWinningAttrib" runat="server" ClientIDMode="Static" />
<input type="button" value="<%= GetLocalResourceObject("BtnAdd") %>" onclick="moveSelected('lstWinningAttrib','lstPrioritize')" />
<input type="button" value="<%= GetLocalResourceObject("BtnRemove") %>" onclick="moveSelected('lstPrioritize','lstWinningAttrib')" />
<asp:Localize runat="server" Text="<%$ Resources:Chosen %>" /> <asp:ListBox ID="lstPrioritize" runat="server" ClientIDMode="Static" />
<input type="button" value="<%= GetLocalResourceObject("BtnUp") %>" onclick="moveOption('lstPrioritize',-1)" />
<input type="button" value="<%= GetLocalResourceObject("BtnDown") %>" onclick="moveOption('lstPrioritize',1)" />
<input type="hidden" id="WinningAttributes" runat="server" ClientIDMode="Static" />
<img id="Img1" runat="server" src="~/UI/Images/question14x14.gif" alt="" />
<img id="Img2" runat="server" src="~/UI/Images/question14x14.gif" alt="" />
<asp:DropDownList ID="ddlYearsExp" runat="server" Visible="false" />
<asp:CustomValidator ID="winningattributeValidator" runat="server" ErrorMessage="*" />
<input type="hidden" id="candidateIDValue" runat="server" />
<asp:Label ID="lblOutput" runat="server" />
<input type="hidden" id="selectedListFrom" runat="server" />
<asp:ValidationSummary ID="ValidationSummary2" runat="server" />
<asp:CustomValidator ID="CustomValidator1" runat="server" ErrorMessage="*" />
<asp:PlaceHolder ID="plhRewardTxt" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
