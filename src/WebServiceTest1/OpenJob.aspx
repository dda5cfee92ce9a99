<%@ Page Language="C#" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc" TagName="OpenJobs" Src="~/WebServiceTest1/Controls/OpenJobs.ascx" %>
<%-- Example host of the OpenJobs control: the open jobs of its company (companySid, 4 unless set here), from the open-jobs web service. --%>
<!DOCTYPE html>
<html>
<head><title>Open jobs</title></head>
<body>
<uc:OpenJobs ID="OpenJobs1" runat="server" />
</body>
</html>
