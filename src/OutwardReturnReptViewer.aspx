<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OutwardReturnReptViewer.aspx.cs" Inherits="LorvaFen.OutwardReturnReptViewer" %>
<%@ Register Assembly="CrystalDecisions" Namespace="CrystalDecisions.Web" TagPrefix="CR" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Sales Return Bill</title>
</head>
<body>
    <form id="form1" runat="server">
        <CR:CrystalReportViewer ID="CrystalReportViewer1" runat="server" />
    </form>
</body>
</html>
