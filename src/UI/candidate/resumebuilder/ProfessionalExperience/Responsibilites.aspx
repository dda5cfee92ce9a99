<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.Responsibilites" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<script type="text/javascript" src="/en/UI/Company/NewJob/jobspec.js"></script>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="title" runat="server">Responsibilities and achievements</Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Image ID="imgQuestion" runat="server" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
Job: <asp:Label ID="lblPositionName" runat="server" /> Company: <asp:Label ID="lblCompanyName" runat="server" /><br />
<asp:Panel ID="pnlRespoonsibilites" runat="server">Responsibilities of the job: <asp:ListBox ID="lstResponsibilities" runat="server" ClientIDMode="Static" SelectionMode="Multiple" /> <input type="button" value="Add" onclick="moveSelected('lstResponsibilities','lstSelectedResponsibilities')" /> <img id="Img1" runat="server" src="~/UI/Images/question14x14.gif" alt="" /></asp:Panel>
<asp:Panel ID="pnlGenericResponsibilites" runat="server" Visible="false">Describe your responsibilities: <asp:TextBox ID="txtGenricResponsibilites" runat="server" /></asp:Panel>
<asp:Panel ID="pnlAddOther" runat="server">Other responsibility: <asp:TextBox ID="txtOtherResponsibility" runat="server" /></asp:Panel>
Chosen responsibilities: <asp:ListBox ID="lstSelectedResponsibilities" runat="server" ClientIDMode="Static" SelectionMode="Multiple" /> <asp:CustomValidator ID="responsibilityValidator" runat="server" ErrorMessage="Please choose at least one responsibility" />
<asp:Panel ID="pnlRemoveResponsibility" runat="server"><input type="button" value="Remove" onclick="removeSelected('lstSelectedResponsibilities')" /></asp:Panel>
<asp:Panel ID="pnlGenericRemoveResponsibility" runat="server" Visible="false"><input type="button" value="Remove" onclick="removeSelected('lstSelectedResponsibilities')" /></asp:Panel>
<asp:Panel ID="pnlAchievements" runat="server">Achievements of the job: <asp:ListBox ID="lstMajorAchievements" runat="server" ClientIDMode="Static" SelectionMode="Multiple" /> <input type="button" value="Add" onclick="moveSelected('lstMajorAchievements','lstSelectedMajorAchievements')" /> <img id="Img2" runat="server" src="~/UI/Images/question14x14.gif" alt="" /></asp:Panel>
<asp:Panel ID="pnlGenricAchievements" runat="server" Visible="false">Describe your achievements: <asp:TextBox ID="txtGenericAchievements" runat="server" /></asp:Panel>
<asp:Panel ID="pnlAddAnother" runat="server">Other achievement: <asp:TextBox ID="txtOtherAchievement" runat="server" /></asp:Panel>
Chosen achievements: <asp:ListBox ID="lstSelectedMajorAchievements" runat="server" ClientIDMode="Static" SelectionMode="Multiple" /> <input type="button" value="Remove" onclick="removeSelected('lstSelectedMajorAchievements')" /> <asp:CustomValidator ID="achievementValidator" runat="server" ErrorMessage="Please choose at least one achievement" /><br />
<asp:Panel ID="pnlWinningAttrList" runat="server">Winning attributes of the job: <asp:ListBox ID="lstWinningAttributes" runat="server" ClientIDMode="Static" SelectionMode="Multiple" /> <input type="button" value="Add" onclick="moveSelected('lstWinningAttributes','lstSelectedWinningAttributes')" /> <img id="Img3" runat="server" src="~/UI/Images/question14x14.gif" alt="" /></asp:Panel>
<asp:Panel ID="pnlGenericWinningAttr" runat="server" Visible="false">Describe your winning attributes: <asp:TextBox ID="txtGenericWinningAttr" runat="server" /></asp:Panel>
<asp:Panel ID="pnlAddanotherWinningAttr" runat="server">Other winning attribute: <asp:TextBox ID="txtOtherWinningAttribute" runat="server" /></asp:Panel>
Chosen winning attributes: <asp:ListBox ID="lstSelectedWinningAttributes" runat="server" ClientIDMode="Static" SelectionMode="Multiple" /> <input type="button" value="Remove" onclick="removeSelected('lstSelectedWinningAttributes')" /> <asp:CustomValidator ID="winningAttributeValidator" runat="server" ErrorMessage="*" /><br />
Reason for leaving: <asp:TextBox ID="txtReason" runat="server" /> <asp:CustomValidator ID="reasonValidator" runat="server" ErrorMessage="At most 200 characters" OnServerValidate="reasonValidator_ServerValidate" /> <img id="Img4" runat="server" src="~/UI/Images/question14x14.gif" alt="" /><br />
<asp:Button ID="btnBack" runat="server" Text="Back" />
<asp:Button ID="btnAddanother" runat="server" Text="Add another job" />
<asp:Button ID="btnNext" runat="server" Text="Next" /><br />
Your jobs: <img id="Img5" runat="server" src="~/UI/Images/question14x14.gif" alt="" /> <img id="Img6" runat="server" src="~/UI/Images/question14x14.gif" alt="" />
<asp:DataGrid ID="dgProfExp" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:EditCommandColumn ButtonType="PushButton" EditText="Edit" />
<asp:ButtonColumn ButtonType="PushButton" CommandName="Delete" Text="Delete" />
<asp:BoundColumn DataField="Sid" Visible="false" />
<asp:BoundColumn DataField="positionName" HeaderText="Job" />
<asp:BoundColumn DataField="hiringDeptName" HeaderText="Company" />
<asp:BoundColumn DataField="fromYear" HeaderText="From" />
<asp:BoundColumn DataField="toYear" HeaderText="To" />
</Columns>
</asp:DataGrid>
</Template:ContentRegion>
</Template:MasterPage>
<%-- outside the template: the code reads each as the field and as Request.Form["can..."], and the buttons' script names it bare --%>
<input type="hidden" id="canResponsibilities" runat="server" />
<input type="hidden" id="canAchievements" runat="server" />
<input type="hidden" id="canWinningAttributes" runat="server" />
</form>
</body>
</html>
