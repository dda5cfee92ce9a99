<%@ Page Language="C#" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc" TagName="JobFeed" Src="~/UI/UserControls/JobFeed.ascx" %>
<!DOCTYPE html>
<html>
<head><title>BrilaBex jobs</title></head>
<body>
<uc:JobFeed ID="JobFeed1" runat="server" RTPName="Octopus" />
</body>
</html>
