<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Company.ClosedJob.ShortListing" %>
<%@ Register TagPrefix="uc" TagName="ShortList" Src="~/UI/UserControls/ShortList.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<asp:Label ID="lblJobPositionSid" runat="server" />
<asp:Label ID="lblJobPositionName" runat="server" />
<asp:Label ID="lblNoOfCandidates" runat="server" />
<uc:ShortList ID="shortList" runat="server" />
</form>
</body>
</html>
