<%@ Page Title="Sales Report" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" CodeBehind="SalesReport.aspx.cs" Inherits="LorvaFen.SalesReport" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc1:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" EnablePartialRendering="false"></cc1:ToolkitScriptManager>
    <asp:HiddenField ID="btnHiddenDtl1" runat="server" />
    <asp:Panel ID="Panel2" runat="server">
        <h3>Sales Report</h3>
        <asp:Panel ID="Panel1" runat="server">
            <asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate>
                <asp:UpdatePanel ID="UpdatePanel6" runat="server"><ContentTemplate>
                    <asp:Label ID="lblError" runat="server"></asp:Label>
                </ContentTemplate></asp:UpdatePanel>
                Branch
                <asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate>
                    <asp:DropDownList ID="dpdBranchId" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdBranchId_SelectedIndexChanged"></asp:DropDownList>
                </ContentTemplate></asp:UpdatePanel>
                From
                <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
                    <asp:TextBox ID="txtFromdate" runat="server"></asp:TextBox>
                    <cc1:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtFromdate" Format="dd/MM/yyyy"></cc1:CalendarExtender>
                </ContentTemplate></asp:UpdatePanel>
                To
                <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
                    <asp:TextBox ID="txtToDate" runat="server"></asp:TextBox>
                    <cc1:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="txtToDate" Format="dd/MM/yyyy"></cc1:CalendarExtender>
                </ContentTemplate></asp:UpdatePanel>
                <asp:Button ID="btnReset" runat="server" Text="Show Report" OnClick="btnshowreport_Click" />
            </ContentTemplate></asp:UpdatePanel>
        </asp:Panel>
    </asp:Panel>
</asp:Content>
