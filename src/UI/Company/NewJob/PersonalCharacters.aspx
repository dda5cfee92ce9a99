<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.PersonalCharacters" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyNav" Src="~/UI/Templates/CompanyNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="leftpanel" runat="server"><uc:CompanyNav ID="CompanyNav1" runat="server" /></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Button ID="btnAddCharacter" runat="server" Text="Add Character" />
<asp:Button ID="btnRemoveCharacter" runat="server" Text="Remove Character" />
<asp:ListBox ID="lstSelectedCharacters" runat="server" />
<asp:TextBox ID="txtOther" runat="server" />
<asp:Button ID="btnAddOther" runat="server" Text="Add Other" />
<asp:Button ID="btnBack" runat="server" Text="Back" />
<asp:Label ID="lblCurrentPosition" runat="server" />
<input type="hidden" id="hdRank" runat="server" />
<asp:ListBox ID="lstPersonalityStrengths" runat="server" />
<asp:ListBox ID="lstPersonalityStrengths2" runat="server" />
<asp:ListBox ID="lstPersonalityStrengths3" runat="server" />
<asp:Image ID="imgQuestion" runat="server" />
<asp:LinkButton ID="btnNext" runat="server" Text="Next" />
<img id="Img1" runat="server" src="" alt="" />
<img id="Img2" runat="server" src="" alt="" />
<input type="hidden" id="selectedList" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
