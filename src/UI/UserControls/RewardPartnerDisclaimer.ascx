<%@ Control Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.UserControls.RewardPartnerDisclaimer" %>
<h2>Reward partner: <asp:Label ID="lblProvider" runat="server" /></h2>
<p>Rewards are credited as <asp:Label ID="lblPoints" runat="server" /> of the partner's programme once you are hired through a job you applied for.
The partner's own terms apply to its points.</p>
