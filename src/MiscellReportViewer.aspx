<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DataSetReportViewer.cs" Inherits="LorvaFen.DataSetReportViewer" ReportFile="MisclCrystalReport.rpt" %>
<%@ Register Assembly="CrystalDecisions" Namespace="CrystalDecisions.Web" TagPrefix="CR" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Expenses Report</title>
</head>
<body>
    <form id="form1" runat="server">
        <CR:CrystalReportViewer ID="CrystalReportViewer1" runat="server" />
    </form>
</body>
</html>
