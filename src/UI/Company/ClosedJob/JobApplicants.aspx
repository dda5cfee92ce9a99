<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Company.ClosedJob.JobApplicants" %>
<%@ Register TagPrefix="uc" TagName="JobSpecApplicants" Src="~/UI/UserControls/JobSpecApplicants.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<asp:Label ID="lblJobPositionSid" runat="server" />
<asp:Label ID="lblJobPositionName" runat="server" />
<uc:JobSpecApplicants ID="jobSpecApplicants" runat="server" />
</form>
</body>
</html>
