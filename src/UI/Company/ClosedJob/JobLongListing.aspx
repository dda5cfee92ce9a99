<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Company.ClosedJob.LongListing" %>
<%@ Register TagPrefix="uc" TagName="LongList" Src="~/UI/UserControls/LongList.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<asp:Label ID="lblJobPositionSid" runat="server" />
<asp:Label ID="lblJobPositionName" runat="server" />
<uc:LongList ID="longList" runat="server" />
</form>
</body>
</html>
