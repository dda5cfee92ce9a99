<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Company.NewJob.RankingDispModifyResp" %>
<%@ Register TagPrefix="uc" TagName="ModifyResponsibilities" Src="~/UI/UserControls/ModifyResponsibilities.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<uc:ModifyResponsibilities ID="ModifyResponsibilities1" runat="server" />
</form>
</body>
</html>
