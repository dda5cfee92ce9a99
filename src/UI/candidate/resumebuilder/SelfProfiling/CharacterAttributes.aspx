<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.CharacterAttributes" %>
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
<asp:Localize runat="server" Text="<%$ Resources:Offered %>" /> <asp:ListBox ID="lstPersonalityStrengths" runat="server" ClientIDMode="Static" />
<asp:ListBox ID="lstPersonalityStrengths2" runat="server" ClientIDMode="Static" />
<asp:ListBox ID="lstPersonalityStrengths3" runat="server" ClientIDMode="Static" />
<input type="button" value="<%= GetLocalResourceObject("BtnAdd") %>" onclick="moveSelected('lstPersonalityStrengths','lstRankStrengths');moveSelected('lstPersonalityStrengths2','lstRankStrengths');moveSelected('lstPersonalityStrengths3','lstRankStrengths')" />
<input type="button" value="<%= GetLocalResourceObject("BtnRemove") %>" onclick="removeSelected('lstRankStrengths')" />
<asp:Localize runat="server" Text="<%$ Resources:Chosen %>" /> <asp:ListBox ID="lstRankStrengths" runat="server" ClientIDMode="Static" />
<input type="button" value="<%= GetLocalResourceObject("BtnUp") %>" onclick="moveOption('lstRankStrengths',-1)" />
<input type="button" value="<%= GetLocalResourceObject("BtnDown") %>" onclick="moveOption('lstRankStrengths',1)" />
<asp:TextBox ID="txtOther" runat="server" Visible="false" />
<asp:Button ID="btnBack" runat="server" Text="<%$ Resources:Back %>" />
<asp:Button ID="btnNext" runat="server" Text="<%$ Resources:Next %>" />
<img id="Img1" runat="server" src="~/UI/Images/question14x14.gif" alt="" />
<img id="Img2" runat="server" src="~/UI/Images/question14x14.gif" alt="" />
<input type="hidden" id="hdRank" runat="server" ClientIDMode="Static" />
<asp:PlaceHolder ID="plhRewardTxt" runat="server" />
<input type="hidden" id="selectedList" runat="server" />
<asp:Label ID="lblOutput" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
