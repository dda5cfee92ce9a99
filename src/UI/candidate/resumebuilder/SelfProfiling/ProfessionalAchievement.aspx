<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.ProfessionalAchievement" %>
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
<asp:Button ID="btnBack" runat="server" Text="<%$ Resources:Back %>" />
<asp:Button ID="btnNext" runat="server" Text="<%$ Resources:Next %>" />
<asp:Localize runat="server" Text="<%$ Resources:Offered %>" /> <asp:ListBox ID="lstAchievements" runat="server" ClientIDMode="Static" />
<input type="button" value="<%= GetLocalResourceObject("BtnAdd") %>" onclick="moveSelected('lstAchievements','listSelectedAchievements')" />
<input type="button" value="<%= GetLocalResourceObject("BtnRemove") %>" onclick="moveSelected('listSelectedAchievements','lstAchievements')" />
<asp:Localize runat="server" Text="<%$ Resources:Chosen %>" /> <asp:ListBox ID="listSelectedAchievements" runat="server" ClientIDMode="Static" />
<asp:Image ID="imgQuestion" runat="server" />
<input type="hidden" id="candidateIDValue" runat="server" />
<img id="Img1" runat="server" src="~/UI/Images/question14x14.gif" alt="" />
<img id="Img2" runat="server" src="~/UI/Images/question14x14.gif" alt="" />
<asp:CustomValidator ID="achievementValidator" runat="server" ErrorMessage="*" />
<asp:Label ID="lblOutput" runat="server" />
<input type="hidden" id="selectedListFrom" runat="server" />
<asp:ValidationSummary ID="ValidationSummary2" runat="server" />
<asp:CustomValidator ID="CustomValidator1" runat="server" ErrorMessage="*" />
<asp:PlaceHolder ID="plhRewardTxt" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
<input type="hidden" id="canAchievements" runat="server" /><%-- outside the template: the code reads it as Request.Form["canAchievements"] --%>
</form>
</body>
</html>
