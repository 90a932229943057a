<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AccountReportViewer.aspx.cs" Inherits="LorvaFen.AccountReportViewer" %>
<%@ Register Assembly="CrystalDecisions" Namespace="CrystalDecisions.Web" TagPrefix="CR" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Customer Account</title>
</head>
<body>
    <form id="form1" runat="server">
        <CR:CrystalReportViewer ID="CrystalReportViewer1" runat="server" />
    </form>
</body>
</html>
