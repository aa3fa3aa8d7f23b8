<%@ Page Language="C#" MasterPageFile="~/pages/WinIKSZ_Szoc/report/ReportMaster.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.report.PenzFelhasznalasRpt" %>
