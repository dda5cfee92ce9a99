<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Company.NewJob.JobTitleFunctionalSpecialty" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Job Title Functional Specialty
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Label ID="lblMsg" runat="server" />
<asp:CheckBoxList ID="chkFuncSpecial" runat="server" />
<input type="checkbox" id="chkNone" runat="server" />
<asp:Label ID="lblError" runat="server" />
<asp:Button ID="btnNext" runat="server" Text="Next" />
<asp:Button ID="btnBack" runat="server" Text="Back" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
