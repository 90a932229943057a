<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RptSales.aspx.cs" Inherits="LorvaFen.RptSales" %>
<%@ Register Assembly="CrystalDecisions" Namespace="CrystalDecisions.Web" TagPrefix="CR" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Sales Report</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="Label1" runat="server" Text="Outward Id"></asp:Label>
        <asp:TextBox ID="txtoutwardID" runat="server"></asp:TextBox>
        <asp:Button ID="btnview" runat="server" Text="View" OnClick="btnview_Click" />
        <asp:Label ID="lblbranch" runat="server" style="display:none"></asp:Label>
        <CR:CrystalReportViewer ID="CrystalReportViewer1" runat="server" />
    </form>
</body>
</html>
