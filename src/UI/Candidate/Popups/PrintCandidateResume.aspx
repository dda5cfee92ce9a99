<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Candidate.Popups.PrintCandidateResume" %>
<%@ Register TagPrefix="uc" TagName="SummaryTest" Src="~/UI/Candidate/SummaryTest.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex - resume</title></head>
<body onload="window.print()">
<form id="Form1" runat="server">
<uc:SummaryTest ID="resumeSummary" runat="server" ShowHidePrintButton="false" />
</form>
</body>
</html>
