<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Candidate.Rewards.RewardRedeemThanks" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Reward Redeem Thanks
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<p>Thank you. Your rewards have been redeemed.</p>
<asp:Image ID="imgQuestion" runat="server" Visible="false" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
