<%@ Control Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.ProExperience" %>
<table id="proExpTable" runat="server"><tr><td id="proExperience" runat="server"><table><asp:PlaceHolder ID="phdExperience" runat="server" /><asp:PlaceHolder ID="phdExperience2" runat="server" /></table></td></tr>
<tr><td id="totalNumbers" runat="server"></td></tr><tr><td id="reasonForLeaving" runat="server"></td></tr></table>
<table><asp:PlaceHolder ID="phdResp" runat="server" /><asp:PlaceHolder ID="phdAchieve" runat="server" /><asp:PlaceHolder ID="phdWinning" runat="server" /></table>
<asp:Repeater ID="rptProExpResponsibilites" runat="server"><ItemTemplate><li><%# Eval("posResponsibilityName") %></li></ItemTemplate></asp:Repeater>
<asp:Repeater ID="rptProExpAchievements" runat="server"><ItemTemplate><li><%# Eval("posAchievementName") %></li></ItemTemplate></asp:Repeater>
<asp:Repeater ID="rptProExpWinningAttributes" runat="server"><ItemTemplate><li><%# Eval("WinningAttributesSidDescription") %></li></ItemTemplate></asp:Repeater>
