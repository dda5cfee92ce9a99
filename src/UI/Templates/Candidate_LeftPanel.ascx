<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.Templates.Candidate_LeftPanel" %>
