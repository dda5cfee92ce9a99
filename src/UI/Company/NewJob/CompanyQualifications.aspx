<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.CompanyQualifications" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="sdl" Namespace="scirecdotnet.Web.DropDownLists" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="Language" Src="~/UI/UserControls/Language.ascx" %>
<%@ Register TagPrefix="uc" TagName="CompanyNav" Src="~/UI/Templates/CompanyNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Company Qualifications
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"><uc:CompanyNav ID="CompanyNav1" runat="server" /></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
Preferred major: <asp:TextBox ID="txtPreferredMajor" runat="server" />
Other qualifications: <asp:TextBox ID="txtOther" runat="server" />
<asp:Button ID="btnAddAnother" runat="server" Text="Add Another" />
<asp:Button ID="btnNext" runat="server" Text="Next" />
<asp:Label ID="lblDegreeAttained" runat="server" />
Degree required: <sdl:WebDropDownList_DegreeMaster ID="cboDegreeRequired" runat="server" />
<asp:RangeValidator ID="rngValDegree" runat="server" ControlToValidate="cboDegreeRequired" ErrorMessage="*" MinimumValue="0" MaximumValue="999999999" Type="Integer" />
<asp:Image ID="imgQuestion" runat="server" />
<asp:Label ID="lbl" runat="server" />
<asp:Button ID="btnDel" runat="server" Text="Del" />
<asp:Button ID="btnEditRec" runat="server" Text="Edit Rec" />
<asp:Button ID="btnSummarize" runat="server" Text="Summarize" />
<asp:Button ID="btnBack" runat="server" Text="Back" />
<asp:Label ID="lblCurrentPosition" runat="server" />
<uc:Language ID="language" runat="server" />
Professional certification: <asp:TextBox ID="txtProfessionalCertification" runat="server" />
<asp:Label ID="lblOutput" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
