<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.RTPInformation" %>
<%@ Register TagPrefix="uc" TagName="RewardPartnerDisclaimer" Src="~/UI/UserControls/RewardPartnerDisclaimer.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<uc:RewardPartnerDisclaimer ID="RTPInfo" runat="server" />
</form>
</body>
</html>
