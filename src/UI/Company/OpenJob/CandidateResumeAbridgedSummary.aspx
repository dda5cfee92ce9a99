<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.CandidateResumeAbridgedSummary" %>
<%@ Register TagPrefix="uc" TagName="ResumeAbridgedSummary" Src="~/UI/Candidate/Resume_Abridged_Summary.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex - Candidate</title></head>
<body>
<form id="Form1" runat="server">
<h2><asp:Label ID="lblCandidateName" runat="server" /></h2>
<input type="hidden" id="candidateID" runat="server" />
<uc:ResumeAbridgedSummary ID="ctrlCandidateResume" runat="server" />
<p><asp:Button ID="lnkViewDetail" runat="server" Text="Full resume" /> <asp:Button ID="lnkViewDetail2" runat="server" Text="Full resume (Chinese)" Visible="false" />
<asp:Panel ID="pnlViewUploadedResume" runat="server"><asp:Button ID="lnkViewUploadedResume" runat="server" Text="Uploaded resume" /> <asp:Button ID="lnkViewUploadedResumeZhCn" runat="server" Text="Uploaded resume (Chinese)" /></asp:Panel>
<asp:Button ID="btnAddToLongList" runat="server" Text="Add to long list" /> <asp:Button ID="btnRequestCanApp" runat="server" Text="Request application" /></p>
</form>
</body>
</html>
