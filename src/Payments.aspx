<%@ Page Title="Payments" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" CodeBehind="Payments.aspx.cs" Inherits="LorvaFen.Payments" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc1:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" EnablePartialRendering="false"></cc1:ToolkitScriptManager>
    <asp:HiddenField ID="btnHiddenDtl1" runat="server" />
    <cc1:ModalPopupExtender ID="ModalPopupExtender1" runat="server" TargetControlID="btnHiddenDtl1" PopupControlID="Panel1"></cc1:ModalPopupExtender>
    <asp:Panel ID="Panel2" runat="server">
        <h2>Payments to Suppliers</h2>
        <asp:Label ID="lblError1" runat="server"></asp:Label>
        <p>
            <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
            <asp:TextBox ID="txtInwardsIdSrch" runat="server" OnTextChanged="txtInwardsIdSrch_TextChanged"></asp:TextBox>
            <cc1:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender1" runat="server" TargetControlID="txtInwardsIdSrch" WatermarkText="Inward Id"></cc1:TextBoxWatermarkExtender>
            <asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
        </p>
        <p>
            <asp:Button ID="btnSupplier" runat="server" Text="Supplier" OnClick="btnSupplier_Click" />
            <asp:DropDownList ID="dpdSupplierNameSelection" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdSupplierNameSelection_SelectedIndexChanged"></asp:DropDownList>
            <asp:TextBox ID="txtSupplierNameSrch" runat="server"></asp:TextBox>
            <cc1:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender3" runat="server" TargetControlID="txtSupplierNameSrch" WatermarkText="Supplier name"></cc1:TextBoxWatermarkExtender>
        </p>
        <p>
            <asp:Button ID="Date" runat="server" Text="Date" OnClick="Date_Click" />
            <asp:TextBox ID="txtSupplierDateSrch" runat="server"></asp:TextBox>
            <cc1:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender4" runat="server" TargetControlID="txtSupplierDateSrch" WatermarkText="Payment date"></cc1:TextBoxWatermarkExtender>
            <cc1:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtSupplierDateSrch" Format="dd-MMM-yyyy"></cc1:CalendarExtender>
        </p>
        <asp:UpdatePanel ID="UpdatePanel16" runat="server"><ContentTemplate>
            <cc1:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender2" runat="server" TargetControlID="txtInwardsIdSrch" WatermarkText="Inward Id"></cc1:TextBoxWatermarkExtender>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate>
            <asp:LinkButton ID="lbAddRec" runat="server" OnClick="lbAddRec_Click">Add Record</asp:LinkButton>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
            <asp:GridView ID="GV" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="5"
                DataKeyNames="PaymentId" OnPageIndexChanging="GV_PageIndexChanging" OnSorting="GV_Sorting" OnSelectedIndexChanged="GV_SelectedIndexChanged">
                <Columns>
                    <asp:CommandField ShowSelectButton="true" SelectText="Pay" />
                    <asp:TemplateField><ItemTemplate>
                        <asp:ImageButton ID="btnEdit" runat="server" AlternateText="View" OnClick="btnEdit_Click" />
                        <asp:ImageButton ID="btnDelete" runat="server" AlternateText="Delete" OnClick="btnDelete_Click" />
                    </ItemTemplate></asp:TemplateField>
                    <asp:BoundField DataField="InwardsId" HeaderText="Inward Id" SortExpression="InwardsId" />
                    <asp:BoundField DataField="SupplierName" HeaderText="Supplier" SortExpression="SupplierName" />
                    <asp:BoundField DataField="PaymentDate" HeaderText="Date" SortExpression="PaymentDate" DataFormatString="{0:dd-MMM-yyyy}" />
                    <asp:BoundField DataField="Amount" HeaderText="Amount" SortExpression="Amount" />
                    <asp:BoundField DataField="AmountGiven" HeaderText="Amount Given" SortExpression="AmountGiven" />
                    <asp:BoundField DataField="BalanceAmount" HeaderText="Balance" SortExpression="BalanceAmount" />
                    <asp:BoundField DataField="TotalAmountReceived" HeaderText="Total Given" SortExpression="TotalAmountReceived" />
                    <asp:BoundField DataField="PaymentMode" HeaderText="Mode" SortExpression="PaymentMode" />
                    <asp:BoundField DataField="BankName" HeaderText="Bank" SortExpression="BankName" />
                    <asp:BoundField DataField="BranchName" HeaderText="Bank Branch" SortExpression="BranchName" />
                    <asp:BoundField DataField="ChequeNo" HeaderText="Cheque No" SortExpression="ChequeNo" />
                    <asp:BoundField DataField="ChequeDate" HeaderText="Cheque Date" SortExpression="ChequeDate" DataFormatString="{0:dd-MMM-yyyy}" />
                    <asp:BoundField DataField="ChequeAmount" HeaderText="Cheque Amount" SortExpression="ChequeAmount" />
                </Columns>
            </asp:GridView>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel7" runat="server"><ContentTemplate>
            Go to page <asp:DropDownList ID="dpdGTP" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdGTP_SelectedIndexChanged"></asp:DropDownList>
            Rows per page <asp:DropDownList ID="dpdRC" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdRC_SelectedIndexChanged"></asp:DropDownList>
        </ContentTemplate></asp:UpdatePanel>
    </asp:Panel>
    <asp:Panel ID="Panel1" runat="server">
        <asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate>
            <asp:UpdatePanel ID="UpdatePanel6" runat="server"><ContentTemplate>
                <asp:Label ID="lblError" runat="server"></asp:Label>
                <asp:ValidationSummary ID="VS1" runat="server" />
                <h3><asp:Label ID="lblRecord" runat="server" Text="Add Record"></asp:Label></h3>
                <asp:Button ID="btnClose" runat="server" Text="X" CausesValidation="false" OnClick="btnClose_Click" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel14" runat="server"><ContentTemplate>
                <p>Supplier <asp:DropDownList ID="dpdSupplierName" runat="server"></asp:DropDownList></p>
                <p>Inward Id <asp:TextBox ID="txtInwardsId" runat="server" AutoPostBack="true" OnTextChanged="txtInwardId_TextChanged"></asp:TextBox></p>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate>
                <p>Supplier Id <asp:Label ID="lblSupplierID" runat="server"></asp:Label>
                <asp:Label ID="lblMsg" runat="server"></asp:Label></p>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
                <p>Date <asp:TextBox ID="txtDate" runat="server"></asp:TextBox>
                <cc1:CalendarExtender ID="txtDate_CalendarExtender" runat="server" TargetControlID="txtDate" Format="dd-MMM-yyyy"></cc1:CalendarExtender></p>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel9" runat="server"><ContentTemplate>
                <p>Payment Mode <asp:DropDownList ID="dpdPaymentMode" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdPaymentMode_SelectedIndexChanged">
                    <asp:ListItem>Select</asp:ListItem>
                    <asp:ListItem>Cash</asp:ListItem>
                    <asp:ListItem>Cheque</asp:ListItem>
                </asp:DropDownList></p>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel10" runat="server"><ContentTemplate>
                <p>Amount <asp:TextBox ID="txtAmount" runat="server"></asp:TextBox></p>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel11" runat="server"><ContentTemplate>
                <p>Bank Name <asp:TextBox ID="txtBankName" runat="server"></asp:TextBox></p>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel13" runat="server"><ContentTemplate>
                <p>Amount Given <asp:TextBox ID="txtAmountGiven" runat="server" AutoPostBack="true" OnTextChanged="txtAmountGiven_TextChanged"></asp:TextBox></p>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel23" runat="server"><ContentTemplate>
                <p>Bank Branch <asp:TextBox ID="txtBranchName" runat="server"></asp:TextBox></p>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel15" runat="server"><ContentTemplate>
                <p>Balance Amount <asp:TextBox ID="txtBalanceAmount" runat="server"></asp:TextBox></p>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel22" runat="server"><ContentTemplate>
                <p>Cheque No <asp:TextBox ID="txtChequeNo" runat="server"></asp:TextBox></p>
                <p>Total Amount Given <asp:TextBox ID="txtTotalAmountReceived" runat="server"></asp:TextBox></p>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanelClose" runat="server"><ContentTemplate>
                <p>Cheque Date <asp:TextBox ID="txtChequeDate" runat="server"></asp:TextBox>
                <cc1:CalendarExtender ID="txtChequeDate_CalendarExtender" runat="server" TargetControlID="txtChequeDate" Format="dd-MMM-yyyy"></cc1:CalendarExtender></p>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel12" runat="server"><ContentTemplate>
                <p>Cheque Amount <asp:TextBox ID="txtChequeAmount" runat="server"></asp:TextBox></p>
                <asp:Label ID="lblflg" runat="server" style="display:none"></asp:Label>
                <asp:Label ID="lblPaymentId" runat="server" style="display:none"></asp:Label>
                <asp:Label ID="lblSupplierNameOld" runat="server" style="display:none"></asp:Label>
                <asp:Label ID="lblBranchId" runat="server" style="display:none"></asp:Label>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
                <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="false" OnClick="btnCancel_Click" />
            </ContentTemplate></asp:UpdatePanel>
        </ContentTemplate></asp:UpdatePanel>
    </asp:Panel>
    <asp:UpdatePanel ID="UpdatePanel21" runat="server"><ContentTemplate>
        <asp:LinkButton ID="lnkMsg" runat="server"></asp:LinkButton>
        <cc1:ModalPopupExtender ID="ModalPopupExtenderMsg" runat="server" TargetControlID="lnkMsg" PopupControlID="PanelMessage" OkControlID="Button1"></cc1:ModalPopupExtender>
        <asp:Panel ID="PanelMessage" runat="server">
            <asp:Label ID="lblheader" runat="server"></asp:Label>
            <asp:Label ID="lblMessage" runat="server"></asp:Label>
            <asp:Button ID="Button1" runat="server" Text="OK" OnClick="Button1_Click" />
        </asp:Panel>
    </ContentTemplate></asp:UpdatePanel>
</asp:Content>
