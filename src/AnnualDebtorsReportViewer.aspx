<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AnnualDebtorsReportViewer.aspx.cs" Inherits="LorvaFen.AnnualDebtorsReportViewer" %>
<%@ Register Assembly="CrystalDecisions" Namespace="CrystalDecisions.Web" TagPrefix="CR" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Annual Debtors Report</title>
</head>
<body>
    <form id="form1" runat="server">
        <CR:CrystalReportViewer ID="CrystalReportViewer1" runat="server" />
    </form>
</body>
</html>
