<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Company.ClosedJob.positionSummary" %>
<%@ Register TagPrefix="uc" TagName="positionSummary" Src="~/UI/Company/PositionSummary.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<uc:positionSummary ID="positionSummaryClosed" runat="server" />
</form>
</body>
</html>
