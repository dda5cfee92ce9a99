<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.PersonalCharacters" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyNav" Src="~/UI/Templates/CompanyNav.ascx" %>
<%@ Register TagPrefix="slb" Namespace="scirecdotnet.Web.ListBoxes" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<script type="text/javascript" src="/en/UI/Company/NewJob/jobspec.js"></script>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="leftpanel" runat="server"><uc:CompanyNav ID="CompanyNav1" runat="server" /></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Button ID="btnAddCharacter" runat="server" Text="Add" OnClientClick="moveSelected('lstPersonalityStrengths','lstSelectedCharacters');moveSelected('lstPersonalityStrengths2','lstSelectedCharacters');moveSelected('lstPersonalityStrengths3','lstSelectedCharacters');return false;" />
<asp:Button ID="btnRemoveCharacter" runat="server" Text="Remove" OnClientClick="return removeSelected('lstSelectedCharacters');" />
Selected personal characters: <asp:ListBox ID="lstSelectedCharacters" runat="server" ClientIDMode="Static" />
Other character: <asp:TextBox ID="txtOther" runat="server" ClientIDMode="Static" />
<asp:Button ID="btnAddOther" runat="server" ClientIDMode="Static" Text="Add other" OnClientClick="return addText('txtOther','lstSelectedCharacters','0');" />
<asp:Button ID="btnBack" runat="server" Text="Back" />
<asp:Label ID="lblCurrentPosition" runat="server" />
<input type="hidden" id="hdRank" runat="server" ClientIDMode="Static" />
Personality strengths: <asp:ListBox ID="lstPersonalityStrengths" runat="server" ClientIDMode="Static" />
<asp:ListBox ID="lstPersonalityStrengths2" runat="server" ClientIDMode="Static" />
<asp:ListBox ID="lstPersonalityStrengths3" runat="server" ClientIDMode="Static" />
<asp:Image ID="imgQuestion" runat="server" />
<asp:LinkButton ID="btnNext" runat="server" Text="Next" />
<img id="Img1" runat="server" src="" alt="" />
<img id="Img2" runat="server" src="" alt="" />
<input type="hidden" id="selectedList" runat="server" />
<slb:WebListBox_PersonalityStrengthsMaster ID="WebListBox_PersonalityStrengthsMaster1" runat="server" Visible="false" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
