<%@ Control Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.SummaryTest" %>
<%@ Register TagPrefix="uc" TagName="ProExperience" Src="~/UI/Candidate/ProExperience.ascx" %>
<asp:Label ID="lblStyle" runat="server" />
<asp:Label ID="lblPositiontitle" runat="server" />
<asp:Label ID="lblExpectedsalary" runat="server" />
<asp:Label ID="lblCandidateName" runat="server" />
<asp:Label ID="lblAddressLine1" runat="server" />
<asp:Label ID="lblAddressLine2" runat="server" />
<asp:Label ID="lblEmail" runat="server" />
<asp:Label ID="lblHomephone" runat="server" />
<asp:Label ID="lblMobilePhone" runat="server" />
<asp:Label ID="lblBirthDate" runat="server" />
<asp:Label ID="lblPlaceOfBirth" runat="server" />
<asp:Label ID="lblEthinicity" runat="server" />
<asp:Label ID="lblNationality" runat="server" />
<asp:Panel ID="pnlPersonalDetails" runat="server" />
<asp:Label ID="lblGraduationDate" runat="server" />
<asp:Label ID="lblDegreeLevel" runat="server" />
<asp:Label ID="lblDegreeName" runat="server" />
<asp:Label ID="lblMajor" runat="server" />
<asp:Label ID="lblSchoolProgramName" runat="server" />
<asp:Label ID="lblLocation" runat="server" />
<asp:Label ID="lblDescription" runat="server" />
<asp:Panel ID="pnlQualifications" runat="server" />
<asp:Label ID="lblBaseSalary" runat="server" />
<asp:Label ID="lblBonus" runat="server" />
<asp:Label ID="lblStockPlan" runat="server" />
<asp:Label ID="lblOtherCompensation" runat="server" />
<asp:Panel ID="pnlCompensation" runat="server" />
<asp:Panel ID="pnlProfessionalExp" runat="server" />
<asp:Panel ID="pnlReferences" runat="server" />
<asp:Panel ID="pnlPersonalityStrengths" runat="server" />
<asp:Panel ID="pnlProfessionalstrengths" runat="server" />
<asp:Panel ID="pnlMasterPanel" runat="server" />
<asp:Repeater ID="rptGeograpicalmarkets" runat="server"><ItemTemplate><%# Eval("geoName") %> </ItemTemplate></asp:Repeater>
<asp:Label ID="lblOfficephone" runat="server" />
<asp:Label ID="lblFax" runat="server" />
<asp:Repeater ID="rptQua" runat="server" />
<asp:Repeater ID="rptQualification" runat="server" />
<asp:Repeater ID="rptPersonalitystrengths" runat="server"><ItemTemplate><li><%# Eval("strengthName") %></li></ItemTemplate></asp:Repeater>
<asp:Repeater ID="rptReferences" runat="server" />
<asp:Label ID="lblBonusVariable" runat="server" />
<asp:Label ID="lblHousing" runat="server" />
<asp:Label ID="lblHousingAllowance" runat="server" />
<asp:Label ID="lblCashAllowanceFixed" runat="server" />
<asp:Label ID="lblCashAllowanceVariable" runat="server" />
<asp:Label ID="lblIqtestAndScore" runat="server" />
<asp:Label ID="lblEqTestAndScore" runat="server" />
<asp:Label ID="lblPhycoMatricTestAndSc" runat="server" />
<asp:Label ID="lblLangtestAndScore" runat="server" />
<asp:Label ID="lblOtherTestAndScore" runat="server" />
<asp:Panel ID="pnlProfessinalAchievements" runat="server" />
<asp:Repeater ID="rptAchievementSummary" runat="server"><ItemTemplate><li><%# Eval("Achievement") %></li></ItemTemplate></asp:Repeater>
<asp:Label ID="lblStage" runat="server" />
<asp:Label ID="lblExpFirstResonforLeaving" runat="server" />
<asp:Repeater ID="rptProfessionalExp" runat="server"><ItemTemplate><uc:ProExperience ID="ProExperience1" runat="server" /></ItemTemplate></asp:Repeater>
<asp:Repeater ID="rptProExpAchievements" runat="server" />
<asp:Repeater ID="rptProExpResponsibilites" runat="server" />
<asp:Label ID="lblBonusvarableBasis" runat="server" />
<asp:Label ID="lblLifeInsurance" runat="server" />
<asp:Label ID="lblDesablityInsurance" runat="server" />
<asp:Label ID="lblDentalinsurance" runat="server" />
<asp:Label ID="lblMedicalinsurance" runat="server" />
<asp:Label ID="lblPhone1" runat="server" />
<asp:Label ID="lblPhone2" runat="server" />
<asp:Label ID="lblPhone3" runat="server" />
<asp:Label ID="lblPhoe4" runat="server" />
<table><tr><td id="proExperience" runat="server"></td></tr></table>
<table><tr><td id="totalNumbers" runat="server"></td></tr></table>
<table><tr><td id="tdQualification" runat="server"></td></tr></table>
<table><tr><td id="tdReferences" runat="server"></td></tr></table>
<asp:Repeater ID="rptResponsibilities" runat="server"><ItemTemplate><li><%# Eval("Description") %></li></ItemTemplate></asp:Repeater>
<asp:Panel ID="pnlProfessinalResponsibility" runat="server" />
<asp:Panel ID="pnlWinningAttribute" runat="server" />
<asp:Repeater ID="rptWinningAttributes" runat="server"><ItemTemplate><li><%# Eval("WinningAttributesSiddescription") %></li></ItemTemplate></asp:Repeater>
<table><asp:PlaceHolder ID="phdPersonal" runat="server" /></table>
<asp:Panel ID="pnlLanguage" runat="server" />
<table><asp:PlaceHolder ID="plhQualification" runat="server" /></table>
<table><asp:PlaceHolder ID="plhCompensation" runat="server" /></table>
<table><asp:PlaceHolder ID="plhReferences" runat="server" /></table>
<asp:Panel ID="pnlCoverLetter" runat="server" />
<asp:Label ID="lblIsHidden" runat="server" />
<asp:Label ID="lbLanguage" runat="server" />
<a id="lnkTopImage" runat="server" href="#">Top Image</a>
<a id="lnkBottomImage" runat="server" href="#">Bottom Image</a>
<a id="lnkTopImage2" runat="server" href="#">Top Image2</a>
<a id="lnkBottomImage2" runat="server" href="#">Bottom Image2</a>
<asp:Label ID="lblBottomImage" runat="server" />
<asp:Label ID="lblTopImage" runat="server" />
<asp:Literal ID="ltlStylesheetlink" runat="server" />
<asp:Panel ID="panelHideResume" runat="server" />
<asp:Panel ID="pnlResumeSample" runat="server" />
<asp:Label ID="lblCitizenship" runat="server" />
<asp:Label ID="labelCoverLetter" runat="server" />
<asp:ImageButton ID="imgKeep" runat="server" AlternateText="Keep" />
<asp:ImageButton ID="imgDelete" runat="server" AlternateText="Delete" />
