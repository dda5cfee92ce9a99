<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.CandidateResumeSummary" %>
<%@ Register TagPrefix="uc" TagName="SummaryTest" Src="~/UI/Candidate/SummaryTest.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex - Resume</title></head>
<body>
<form id="Form1" runat="server">
<p><a id="backToSummary" runat="server" href="#">Back to the summary</a></p>
<input type="hidden" id="candidateID" runat="server" />
<uc:SummaryTest ID="ctrlCandidateResume" runat="server" />
<asp:Panel ID="pnlViewUploadedResume" runat="server"><asp:Button ID="lnkViewUploadedResume" runat="server" Text="Uploaded resume" /> <asp:Button ID="lnkViewUploadedResumeZhCn" runat="server" Text="Uploaded resume (Chinese)" /></asp:Panel>
<p><asp:Button ID="btnAddToLongList" runat="server" Text="Add to long list" /> <asp:Button ID="btnRequestCanApp" runat="server" Text="Request application" /></p>
</form>
</body>
</html>
