<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Company.ClosedJob.CopyJobSpecProperties" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="hiddenJobPositionSid" runat="server" />
<input type="hidden" id="isAdmin" runat="server" />
<a id="openCopy" href="/en/UI/Company/NewJob/CompanySummary.aspx?positionSid=<%= hiddenJobPositionSid.Value %>">Open the new job</a>
</form>
<script type="text/javascript">
var sid = document.getElementById('hiddenJobPositionSid').value, link = document.getElementById('openCopy');
if (sid > 0) { if (window.opener) { window.opener.location = link.href; window.close(); } else location.replace(link.href); }
</script>
</body>
</html>
