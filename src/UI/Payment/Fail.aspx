<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.Payment.Fail" %>
<%@ Register TagPrefix="uc" TagName="Template_Bottom" Src="~/UI/Templates/Template_Bottom.ascx" %>
<%@ Register TagPrefix="uc" TagName="Template_Top" Src="~/UI/Templates/Template_Top.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<uc:Template_Top ID="Template_Top1" runat="server" />
The payment was not completed.
<uc:Template_Bottom ID="Template_Bottom1" runat="server" />
</form>
</body>
</html>
