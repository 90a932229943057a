<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AnnualCreditorsReportViewer.aspx.cs" Inherits="LorvaFen.AnnualCreditorsReportViewer" %>
<%@ Register Assembly="CrystalDecisions" Namespace="CrystalDecisions.Web" TagPrefix="CR" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Annual Creditors Report</title>
</head>
<body>
    <form id="form1" runat="server">
        <CR:CrystalReportViewer ID="CrystalReportViewer1" runat="server" />
    </form>
</body>
</html>
