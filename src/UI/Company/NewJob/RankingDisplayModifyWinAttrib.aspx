<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Company.NewJob.RankingDisplayModifyWinAttrib" %>
<%@ Register TagPrefix="uc" TagName="ModifyWinAttributes" Src="~/UI/UserControls/ModifyWinAttributes.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<uc:ModifyWinAttributes ID="ModifyWinAttributes1" runat="server" />
</form>
</body>
</html>
