<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Candidate.Rewards.RewardsBalance" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="RewardBalance" Src="~/UI/UserControls/RewardBalance.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Rewards Balance
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Image ID="imgQuestion" runat="server" Visible="false" />
<table>
<tr id="balance" runat="server"><td><span id="txtCurrentBalance" runat="server">Current balance:</span> <asp:Label ID="lblBalance" runat="server" /></td></tr>
<tr id="updateMembership" runat="server"><td><a id="updateLink" runat="server" href="#">Update your membership credentials</a></td></tr>
<tr id="inputMembership" runat="server"><td><a id="inputLink" runat="server" href="#">Enter your membership credentials</a> to see and redeem your rewards.</td></tr>
</table>
<uc:RewardBalance ID="RewardBalance1" runat="server" />
<span id="reconcile" runat="server"><input type="submit" id="btnIssueRewards" runat="server" value="Redeem my rewards" /></span>
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
