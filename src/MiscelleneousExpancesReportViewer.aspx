<%@ Page Title="Expenses Report" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" CodeBehind="MiscelleneousExpancesReportViewer.aspx.cs" Inherits="LorvaFen.MiscelleneousExpancesReportViewer" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        function openPopUp() { window.open('MiscellReportViewer.aspx', '_newtab'); }
    </script>
    <cc1:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" EnablePartialRendering="false"></cc1:ToolkitScriptManager>
    <asp:HiddenField ID="btnHiddenDtl1" runat="server" />
    <asp:Panel ID="Panel2" runat="server">
        <h3>Expenses Report</h3>
        <asp:Panel ID="Panel1" runat="server">
            <asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate>
                <asp:UpdatePanel ID="UpdatePanel6" runat="server"><ContentTemplate>
                    <asp:Label ID="lblError" runat="server"></asp:Label>
                </ContentTemplate></asp:UpdatePanel>
                Branch
                <asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate>
                    <asp:DropDownList ID="dpdBranchId" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdBranchId_SelectedIndexChanged"></asp:DropDownList>
                </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></asp:UpdatePanel>
        </asp:Panel>
    </asp:Panel>
</asp:Content>
