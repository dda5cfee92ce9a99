<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Company.ClosedJob.HireList" %>
<%@ Register TagPrefix="uc" TagName="HiredCandidates" Src="~/UI/UserControls/HiredCandidates.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<asp:Label ID="lblJobPositionSid" runat="server" />
<asp:Label ID="lblJobPositionName" runat="server" />
<uc:HiredCandidates ID="hiredCandidates" runat="server" />
</form>
</body>
</html>
