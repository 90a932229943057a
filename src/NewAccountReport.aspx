<%@ Page Title="Customer Account" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" CodeBehind="NewAccountReport.aspx.cs" Inherits="LorvaFen.NewAccountReport" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc1:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" EnablePartialRendering="false"></cc1:ToolkitScriptManager>
    <asp:HiddenField ID="btnHiddenDtl1" runat="server" />
    <asp:Panel ID="Panel2" runat="server">
        <asp:Panel ID="Panel1" runat="server">
            Customer Account
            <asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate>
                <asp:UpdatePanel ID="UpdatePanel6" runat="server"><ContentTemplate>
                    <asp:Label ID="lblError" runat="server"></asp:Label>
                </ContentTemplate></asp:UpdatePanel>
                Branch
                <asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate>
                    <asp:DropDownList ID="dpdBranchId" runat="server" OnSelectedIndexChanged="dpdBranchId_SelectedIndexChanged"></asp:DropDownList>
                </ContentTemplate></asp:UpdatePanel>
                Customer
                <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
                    <asp:DropDownList ID="dpdCustName" runat="server" OnSelectedIndexChanged="dpdCustName_SelectedIndexChanged"></asp:DropDownList>
                    <asp:Button ID="btnshowreport" runat="server" Text="Show Report" OnClick="btnshowreport_Click" />
                </ContentTemplate></asp:UpdatePanel>
            </ContentTemplate></asp:UpdatePanel>
        </asp:Panel>
    </asp:Panel>
</asp:Content>
