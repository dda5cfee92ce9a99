<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.NotRetentionReason" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Not Retention Reason
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<p>Job <asp:Label ID="lblJobPositionSid" runat="server" />: <asp:Label ID="lblJobPositionName" runat="server" /></p>
<p>Candidate: <asp:Label ID="lblCandidateName" runat="server" /><br />Start date: <asp:Label ID="lblStartDate" runat="server" /><br />Salary: <asp:Label ID="lblSalary" runat="server" /></p>
<p>Why was the candidate not retained?<br /><asp:TextBox ID="txtReason" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></p>
<asp:Button ID="btnSubmit" runat="server" Text="Submit" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
