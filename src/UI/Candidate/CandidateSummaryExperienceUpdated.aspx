<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="UI.Candidate.CandidateSummaryExperienceUpdated" %>
<%@ Register TagPrefix="uc" TagName="QualificationQuestionnaire" Src="~/UI/UserControls/QualificationQuestionnaire.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex - your profile</title>
<script type="text/javascript">
// Puts the chosen items of each list into its hidden field as "sid#text***sid#text": the items
// already chosen (right-hand list) and those selected in the offered list.
function Pick(offered, chosen, hidden) {
  var parts = [], lists = [document.getElementById(chosen), document.getElementById(offered)];
  for (var l = 0; l < 2; l++) for (var i = 0; i < lists[l].options.length; i++) {
    var o = lists[l].options[i]; if (l == 0 || o.selected) parts.push(o.value + '#' + o.text);
  }
  document.getElementById(hidden).value = parts.join('***');
}
function PrepareGRWCString() {
  Pick('lstAchievement', 'lstSelectedAchievement', 'canAchievements');
  Pick('lstResponsibilities', 'lstSelectedResponsibilities', 'canResponsibilities');
  Pick('lstWinning', 'lstSelectedWinning', 'canWinningAttributes');
  Pick('lstCharacter', 'lstSelectedCharacter', 'hdRank');
}
</script></head>
<body>
<form id="Form1" runat="server">
<h1><asp:Localize runat="server" Text="<%$ Resources:Title %>" /></h1>
<asp:ValidationSummary ID="ValidationSummary2" runat="server" />
<asp:Label ID="lblException" runat="server" ForeColor="Red" />
<asp:PlaceHolder ID="plhRewardTxt" runat="server" />
<input type="hidden" id="canAchievements" runat="server" />
<input type="hidden" id="canWinningAttributes" runat="server" />
<input type="hidden" id="canResponsibilities" runat="server" />
<input type="hidden" id="hdRank" runat="server" />
<p><asp:Localize runat="server" Text="<%$ Resources:Help %>" /></p>
<table>
<tr><th><asp:Localize runat="server" Text="<%$ Resources:Ach %>" /></th><td><asp:ListBox ID="lstAchievement" runat="server" SelectionMode="Multiple" Rows="6" /></td><td><asp:ListBox ID="lstSelectedAchievement" runat="server" Rows="6" /></td></tr>
<tr><th><asp:Localize runat="server" Text="<%$ Resources:Resp %>" /></th><td><asp:ListBox ID="lstResponsibilities" runat="server" SelectionMode="Multiple" Rows="6" /></td><td><asp:ListBox ID="lstSelectedResponsibilities" runat="server" Rows="6" /></td></tr>
<tr><th><asp:Localize runat="server" Text="<%$ Resources:Win %>" /></th><td><asp:ListBox ID="lstWinning" runat="server" SelectionMode="Multiple" Rows="6" /></td><td><asp:ListBox ID="lstSelectedWinning" runat="server" Rows="6" /></td></tr>
<tr><th><asp:Localize runat="server" Text="<%$ Resources:Char %>" /></th><td><asp:ListBox ID="lstCharacter" runat="server" SelectionMode="Multiple" Rows="6" /></td><td><asp:ListBox ID="lstSelectedCharacter" runat="server" Rows="6" /></td></tr>
</table>
<asp:CustomValidator ID="Customvalidator3" runat="server" ErrorMessage="Please choose achievements" Display="None" />
<asp:CustomValidator ID="Customvalidator4" runat="server" ErrorMessage="Please choose responsibilities" Display="None" />
<asp:CustomValidator ID="Customvalidator6" runat="server" ErrorMessage="Please choose winning attributes" Display="None" />
<asp:CustomValidator ID="Customvalidator7" runat="server" ErrorMessage="Please rank your character" Display="None" />
<asp:PlaceHolder ID="plhHorizontalLineQH" runat="server" />
<asp:PlaceHolder ID="plhQuestionnaireHeader" runat="server" />
<asp:PlaceHolder ID="plhQuestionnaireTD1" runat="server" />
<uc:QualificationQuestionnaire ID="QualificationQuestionnaire1" runat="server" />
<p><asp:Button ID="btnSubmit" runat="server" Text="<%$ Resources:Submit %>" /></p>
<p><a href="/en/UI/Candidate/CandidateHome.aspx"><asp:Localize runat="server" Text="<%$ Resources:Home %>" /></a></p>
</form>
</body>
</html>
