<%@ Page Language="C#" AutoEventWireup="false" Inherits="System.Web.UI.Page" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">Job details</Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<p>Your job has been saved.</p>
<p><a href="ExperienceSummary.aspx">See the job</a> | <a href="ExperienceTitle.aspx?AddNew=1">Add another job</a></p>
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
