<%@ Control Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.positionSummary" %>
<asp:Panel ID="pnlPeportingStrct" runat="server" />
<asp:Panel ID="pnlObjectives" runat="server" />
<asp:Panel ID="pnlQualifications" runat="server" />
<asp:Panel ID="pnlPersonalCharacters" runat="server" />
<asp:Panel ID="pnlProgressionProspects" runat="server" />
<asp:Label ID="lblPositionTitle" runat="server" />
<asp:Label ID="lblHiringDeptSize" runat="server" />
<asp:Label ID="lblOrgEnvironment" runat="server" />
<asp:Label ID="lblOrgStage" runat="server" />
<asp:Label ID="lblOrgStyle" runat="server" />
<asp:Label ID="lblOperaionsCoverage" runat="server" />
<asp:Label ID="lblIndustryType" runat="server" />
<asp:Label ID="LblMarketSector" runat="server" />
<asp:Repeater ID="rptProfessionalQualification" runat="server" />
<asp:Repeater ID="rptPersonalCharater" runat="server" />
<asp:Repeater ID="rptFormalQualification" runat="server" />
<asp:Repeater ID="rptProgressionProspect" runat="server" />
<asp:Panel ID="pnlPosition" runat="server" />
<asp:Panel ID="panCertification" runat="server" />
<asp:Panel ID="panPrefMajor" runat="server" />
<asp:Label ID="lblHiringCompany" runat="server" />
<asp:Panel ID="pnlHCompensation" runat="server" />
<asp:Repeater ID="rptObjectiveResponsiblity" runat="server" />
<table><tr><td id="tdSuperVisor" runat="server"></td></tr></table>
<table><tr><td id="firstLineReport" runat="server"></td></tr></table>
<asp:Label ID="lbldirectFirstLine" runat="server" />
<asp:Label ID="lblnoOfTotalRpt" runat="server" />
<table><tr><td id="tdFristLine" runat="server"></td></tr></table>
<table><tr><td id="tdfirstLineReport" runat="server"></td></tr></table>
<asp:Label ID="lblProgressionProspect" runat="server" />
<asp:Repeater ID="rptGeographicalCoverage" runat="server" />
<asp:Repeater ID="rptIndustires" runat="server" />
<asp:Label ID="lblSalaryRang" runat="server" />
<asp:Label ID="lblCurrencyName" runat="server" />
<asp:Label ID="lblOverMonths" runat="server" />
<asp:Label ID="lblFixedBonus" runat="server" />
<asp:Label ID="lblBonusVariable" runat="server" />
<asp:Label ID="lblHousing" runat="server" />
<asp:Label ID="lblCashAllowance" runat="server" />
<asp:Label ID="lblCashAllowVariable" runat="server" />
<asp:Label ID="lblHousingAllowance" runat="server" />
<asp:Label ID="lblStockOptionPlan" runat="server" />
<asp:Label ID="lblVariableBonusBasisName" runat="server" />
<asp:Label ID="lblMedical" runat="server" />
<asp:Label ID="lblDental" runat="server" />
<asp:Label ID="lblLife" runat="server" />
<asp:Label ID="lblDisability" runat="server" />
<asp:Repeater ID="rptWinningAttrib" runat="server" EnableViewState="false"><ItemTemplate><asp:CheckBox ID="chkWinningAttributes" runat="server" /> <%# Eval("WinningAttributesSidDescription") %><br /></ItemTemplate></asp:Repeater>
<asp:Panel ID="pnlWinningAttrib" runat="server" />
<a id="lnkTopImage" runat="server" href="#">Top Image</a>
<a id="lnkBottomImage" runat="server" href="#">Bottom Image</a>
<a id="lnkTopImage2" runat="server" href="#">Top Image2</a>
<a id="lnkBottomImage2" runat="server" href="#">Bottom Image2</a>
<asp:Label ID="lblBottomImage" runat="server" />
<asp:Label ID="lblTopPrint" runat="server" />
<asp:Label ID="txtOtherbenefits" runat="server" />
<asp:PlaceHolder ID="phdMedical" runat="server" />
<asp:PlaceHolder ID="phdDental" runat="server" />
<asp:PlaceHolder ID="phdLife" runat="server" />
<asp:PlaceHolder ID="phdDisability" runat="server" />
<asp:PlaceHolder ID="phdOtherbenefits" runat="server" />
<asp:Label ID="headerMessage" runat="server" />
<asp:Label ID="lblotherdirectFirstLine" runat="server" />
<table><tr><td id="otherKeyRelationships" runat="server"></td></tr></table>
<asp:PlaceHolder ID="phdPeporting" runat="server" />
<asp:PlaceHolder ID="phdResponsibility" runat="server" />
<asp:PlaceHolder ID="phdWinningAttr" runat="server" />
<asp:PlaceHolder ID="phdPersonalCharater" runat="server" />
<asp:PlaceHolder ID="phdProgressionProspect" runat="server" />
<asp:PlaceHolder ID="phdFormalQualification" runat="server" />
<asp:PlaceHolder ID="phdLanguages" runat="server" />
<asp:PlaceHolder ID="phdCompensation" runat="server" />
<asp:Panel ID="pnlLanguage" runat="server" />
<asp:Panel ID="pnlAcademic" runat="server" />
<asp:Panel ID="pnlPositionDetails" runat="server" />
<asp:CheckBox ID="chkLanguage" runat="server" Visible="false" />
<asp:Repeater ID="rptLanguage" runat="server" EnableViewState="false"><ItemTemplate><asp:CheckBox ID="chkLanguage" runat="server" /> <%# Eval("Language") %><asp:CheckBox ID="chkDialect" runat="server" Visible="false" /><br /></ItemTemplate></asp:Repeater>
<asp:CheckBox ID="chkPrefMajor" runat="server" Visible="false" />
<asp:CheckBox ID="chkDegree" runat="server" Visible="false" />
<asp:CheckBox ID="chkCertification" runat="server" Visible="false" />
<asp:Repeater ID="rptQualificationFormal" runat="server" EnableViewState="false"><ItemTemplate><asp:CheckBox ID="chkDegree" runat="server" /> Degree: <%# Eval("DegreeName") %><br /><asp:CheckBox ID="chkPrefMajor" runat="server" /> Preferred major: <%# Eval("PrefMajor") %><br /><asp:CheckBox ID="chkCertification" runat="server" /> Professional certificate: <%# Eval("ProfessionalCertificate") %><br /></ItemTemplate></asp:Repeater>
<asp:Panel ID="pnlQualificaton" runat="server" />
<asp:Label ID="lblCompanyName" runat="server" />
<asp:Image ID="imgCompany" runat="server" />
<asp:Label ID="lblPositionID" runat="server" />
<asp:Label ID="lblPositionType" runat="server" />
<asp:Panel ID="pnlOrgDetails" runat="server"><asp:PlaceHolder ID="phdOrganizationDetail" runat="server" /></asp:Panel>
<asp:Label ID="lblMessage" runat="server" />
<asp:CheckBox ID="chkPositionLocation" runat="server" />
<asp:CheckBox ID="chkUsEquivalent" runat="server" />
