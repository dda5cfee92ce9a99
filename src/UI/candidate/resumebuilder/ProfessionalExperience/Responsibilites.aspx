<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.Responsibilites" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="title" runat="server">Responsibilities and achievements</Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Image ID="imgQuestion" runat="server" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:Label ID="lblPositionName" runat="server" />
<asp:ListBox ID="lstResponsibilities" runat="server" />
<asp:ListBox ID="lstSelectedResponsibilities" runat="server" />
<asp:TextBox ID="txtOtherResponsibility" runat="server" />
<asp:ListBox ID="lstMajorAchievements" runat="server" />
<asp:ListBox ID="lstSelectedMajorAchievements" runat="server" />
<asp:TextBox ID="txtOtherAchievement" runat="server" />
<asp:TextBox ID="txtReason" runat="server" />
<asp:Button ID="btnAddanother" runat="server" Text="Addanother" />
<asp:DataGrid ID="dgProfExp" runat="server" AutoGenerateColumns="true" />
<input type="hidden" id="canResponsibilities" runat="server" />
<input type="hidden" name="canResponsibilities" />
<asp:Button ID="btnNext" runat="server" Text="Next" />
<asp:Label ID="lblCompanyName" runat="server" />
<asp:Button ID="btnBack" runat="server" Text="Back" />
<asp:CustomValidator ID="reasonValidator" runat="server" ErrorMessage="*" OnServerValidate="reasonValidator_ServerValidate" />
<asp:CustomValidator ID="responsibilityValidator" runat="server" ErrorMessage="*" />
<asp:CustomValidator ID="achievementValidator" runat="server" ErrorMessage="*" />
<asp:ListBox ID="lstWinningAttributes" runat="server" />
<asp:ListBox ID="lstSelectedWinningAttributes" runat="server" />
<asp:CustomValidator ID="winningAttributeValidator" runat="server" ErrorMessage="*" />
<asp:TextBox ID="txtOtherWinningAttribute" runat="server" />
<input type="hidden" id="canWinningAttributes" runat="server" />
<input type="hidden" name="canWinningAttributes" />
<asp:Panel ID="pnlRespoonsibilites" runat="server" />
<asp:TextBox ID="txtGenricResponsibilites" runat="server" />
<asp:Panel ID="pnlGenericResponsibilites" runat="server" />
<asp:Panel ID="pnlAddOther" runat="server" />
<asp:Panel ID="pnlAchievements" runat="server" />
<asp:Panel ID="pnlGenricAchievements" runat="server" />
<asp:TextBox ID="txtGenericAchievements" runat="server" />
<asp:Panel ID="pnlAddAnother" runat="server" />
<asp:Panel ID="pnlWinningAttrList" runat="server" />
<asp:Panel ID="pnlGenericWinningAttr" runat="server" />
<asp:Panel ID="pnlAddanotherWinningAttr" runat="server" />
<asp:TextBox ID="txtGenericWinningAttr" runat="server" />
<input type="hidden" id="canAchievements" runat="server" />
<input type="hidden" name="canAchievements" />
<asp:Panel ID="pnlRemoveResponsibility" runat="server" />
<img id="Img1" runat="server" src="~/UI/Images/question14x14.gif" alt="" />
<img id="Img2" runat="server" src="~/UI/Images/question14x14.gif" alt="" />
<img id="Img3" runat="server" src="~/UI/Images/question14x14.gif" alt="" />
<img id="Img4" runat="server" src="~/UI/Images/question14x14.gif" alt="" />
<img id="Img5" runat="server" src="~/UI/Images/question14x14.gif" alt="" />
<img id="Img6" runat="server" src="~/UI/Images/question14x14.gif" alt="" />
<asp:Panel ID="pnlGenericRemoveResponsibility" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
