<%@ Control Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.ProExperienceSummary" %>
<table id="proExpTable" runat="server"><tr><td id="proExperience" runat="server">
<table><asp:PlaceHolder ID="phdPeporting" runat="server" /></table>
</td></tr>
<tr><td id="totalNumbers" runat="server"></td></tr>
<tr><td id="otherKeyRelationships" runat="server"></td></tr>
<tr><td id="reasonForLeaving" runat="server"><asp:PlaceHolder ID="phdReason" runat="server" /></td></tr></table>
<asp:Panel ID="pnlResp" runat="server"><b>Responsibilities</b><asp:Repeater ID="rptProExpResponsibilites" runat="server"><ItemTemplate><li><%# Eval("posResponsibilityName") %></li></ItemTemplate></asp:Repeater></asp:Panel>
<asp:Panel ID="pnlAchi" runat="server"><b>Achievements</b><asp:Repeater ID="rptProExpAchievements" runat="server"><ItemTemplate><li><%# Eval("posAchievementName") %></li></ItemTemplate></asp:Repeater></asp:Panel>
<asp:Panel ID="pnlWinn" runat="server"><b>Winning attributes</b><asp:Repeater ID="rptProExpWinningAttributes" runat="server"><ItemTemplate><li><%# Eval("WinningAttributesSidDescription") %></li></ItemTemplate></asp:Repeater></asp:Panel>
