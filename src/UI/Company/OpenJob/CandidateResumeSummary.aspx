<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.CandidateResumeSummary" %>
<%@ Register TagPrefix="uc" TagName="SummaryTest" Src="~/UI/Candidate/SummaryTest.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<asp:Button ID="btnAddToLongList" runat="server" Text="Add To Long List" />
<uc:SummaryTest ID="ctrlCandidateResume" runat="server" />
<asp:Button ID="lnkViewUploadedResume" runat="server" Text="View Uploaded Resume" />
<asp:Button ID="lnkViewUploadedResumeZhCn" runat="server" Text="View Uploaded Resume Zh Cn" />
<asp:Panel ID="pnlViewUploadedResume" runat="server" />
<input type="hidden" id="candidateID" runat="server" />
<asp:Button ID="btnRequestCanApp" runat="server" Text="Request Can App" />
<a id="backToSummary" runat="server" href="#">back To Summary</a>
</form>
</body>
</html>
