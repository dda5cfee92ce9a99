<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="UI.Candidate.ResumeBuilder.ProfessionalExperience.ResponsibilitesSummary" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<script type="text/javascript" src="/en/UI/Company/NewJob/jobspec.js"></script>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server"><asp:Localize runat="server" Text="<%$ Resources:Title %>" /></Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Image ID="imgQuestion" runat="server" />
<asp:Localize runat="server" Text="<%$ Resources:Offered %>" /> <asp:ListBox ID="lstResponsibilities" runat="server" ClientIDMode="Static" />
<input type="button" value="<%= GetLocalResourceObject("BtnAdd") %>" onclick="moveSelected('lstResponsibilities','lstSelectedResponsibilities')" />
<input type="button" value="<%= GetLocalResourceObject("BtnRemove") %>" onclick="moveSelected('lstSelectedResponsibilities','lstResponsibilities')" />
<asp:Localize runat="server" Text="<%$ Resources:Chosen %>" /> <asp:ListBox ID="lstSelectedResponsibilities" runat="server" ClientIDMode="Static" />
<asp:Button ID="btnBack" runat="server" Text="<%$ Resources:Back %>" />
<asp:Button ID="btnNext" runat="server" Text="<%$ Resources:Next %>" />
<img id="Img1" runat="server" src="~/UI/Images/question14x14.gif" alt="" />
<img id="Img2" runat="server" src="~/UI/Images/question14x14.gif" alt="" />
<img id="Img3" runat="server" src="" alt="" />
<input type="hidden" id="canResponsibilities" runat="server" ClientIDMode="Static" />
<input type="hidden" id="candidateIDValue" runat="server" />
<input type="hidden" id="selectedListFrom" runat="server" />
<asp:CustomValidator ID="responsibilityValidator" runat="server" ErrorMessage="*" />
<asp:ListBox ID="Listbox1" runat="server" Visible="false" />
<asp:Label ID="lblOutput" runat="server" />
<asp:ValidationSummary ID="ValidationSummary2" runat="server" />
<asp:CustomValidator ID="CustomValidator1" runat="server" ErrorMessage="*" />
<asp:PlaceHolder ID="plhRewardTxt" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
