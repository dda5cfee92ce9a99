<%@ Page Language="C#" AutoEventWireup="false" Inherits="System.Web.UI.Page" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server"><asp:Localize runat="server" Text="<%$ Resources:Title %>" /></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:SqlDataSource ID="dsResumes" runat="server" ConnectionString="<%$ AppSettings:ConnectionString %>"
  SelectCommand="SELECT CASE language WHEN 'Chin' THEN 'Chinese' ELSE 'English' END AS Language, OriginalResumeName, LatestResumeUploadTime FROM CandidateResumeUploadStatus WHERE candidateSid = @candidateSid AND OriginalResumeName IS NOT NULL">
  <SelectParameters><asp:SessionParameter Name="candidateSid" SessionField="CandidateLogined" Type="Int32" /></SelectParameters>
</asp:SqlDataSource>
<asp:GridView ID="gvResumes" runat="server" DataSourceID="dsResumes" AutoGenerateColumns="false" EmptyDataText="<%$ Resources:None %>">
<Columns>
<asp:BoundField DataField="Language" HeaderText="<%$ Resources:Language %>" />
<asp:BoundField DataField="OriginalResumeName" HeaderText="<%$ Resources:File %>" />
<asp:BoundField DataField="LatestResumeUploadTime" HeaderText="<%$ Resources:Uploaded %>" DataFormatString="{0:d}" />
</Columns>
</asp:GridView>
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
