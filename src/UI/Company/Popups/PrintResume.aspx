<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Company.Popups.PrintResume" %>
<%@ Register TagPrefix="uc" TagName="positionSummary" Src="~/UI/Company/PositionSummary.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex - job specification</title></head>
<body onload="window.print()">
<form id="Form1" runat="server">
<uc:positionSummary ID="positionSummary" runat="server" ShowHidePrintButton="false" />
</form>
</body>
</html>
