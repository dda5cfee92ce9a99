<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Company.ClosedJob.MigrateJobSpecProperties" %>
<%@ Register TagPrefix="uc" TagName="JobSpecProperties" Src="~/UI/UserControls/JobSpecProperties.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<uc:JobSpecProperties ID="jobSpecProperties" runat="server" />
<input type="button" id="migrateFeaturesAndOpen" runat="server" value="Copy and open" onclick="document.getElementById('migrateFeaturesAndOpenSubmitId').value = 'migrateFeaturesAndOpen'; this.form.submit();" />
<input type="hidden" id="jobPositionSid" runat="server" />
<input type="hidden" id="companySid" runat="server" />
<input type="hidden" id="createdBySid" runat="server" />
<input type="hidden" id="migrateFeaturesAndOpenSubmitId" runat="server" />
</form>
</body>
</html>
