<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Company.NewJob.RankingDisplayModifyCharacteristics" %>
<%@ Register TagPrefix="uc" TagName="ModifyCharacteristics" Src="~/UI/UserControls/ModifyCharacteristics.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<uc:ModifyCharacteristics ID="ModifyCharacteristics1" runat="server" />
</form>
</body>
</html>
