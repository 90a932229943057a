<%@ Page Title="Internal Sales" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" CodeBehind="InternalSalesTransaction.aspx.cs" Inherits="LorvaFen.InternalSalesTransaction" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc1:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" EnablePartialRendering="false"></cc1:ToolkitScriptManager>
    <asp:HiddenField ID="btnHiddenDtl1" runat="server" OnValueChanged="btnHiddenDtl1_ValueChanged" />
    <cc1:ModalPopupExtender ID="ModalPopupExtender1" runat="server" TargetControlID="btnHiddenDtl1" PopupControlID="Panel1"></cc1:ModalPopupExtender>
    <asp:Panel ID="Panel2" runat="server">
        <asp:UpdatePanel ID="UpdatePanel31" runat="server"><ContentTemplate>
            <asp:Label ID="lblError1" runat="server"></asp:Label>
        </ContentTemplate></asp:UpdatePanel>
        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
        <asp:UpdatePanel ID="UpdatePanel34" runat="server"><ContentTemplate>
            <asp:TextBox ID="txtInwardsDateSearch" runat="server"></asp:TextBox>
            <cc1:CalendarExtender ID="txtInwardsDateSearch_CalendarExtender" runat="server" TargetControlID="txtInwardsDateSearch" Format="dd/MM/yyyy"></cc1:CalendarExtender>
            <cc1:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender1" runat="server" TargetControlID="txtInwardsDateSearch" WatermarkText="Date"></cc1:TextBoxWatermarkExtender>
            <asp:Label ID="Label6" runat="server" Text="To Branch"></asp:Label>
            <asp:DropDownList ID="dpdToBranchSearch" runat="server"></asp:DropDownList>
            <asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate>
            <asp:LinkButton ID="lbAddRec" runat="server" OnClick="lbAddRec_Click">Add Record</asp:LinkButton>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
            <asp:GridView ID="GvMaster" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
                OnPageIndexChanging="GvMaster_PageIndexChanging" OnSorting="GvMaster_Sorting">
                <Columns>
                    <asp:BoundField DataField="InwardsId" HeaderText="Challan No" SortExpression="InwardsId" />
                    <asp:BoundField DataField="InwardsDate" HeaderText="Date" SortExpression="InwardsDate" />
                    <asp:BoundField DataField="BranchName" HeaderText="To Branch" SortExpression="BranchName" HtmlEncode="false" />
                    <asp:BoundField DataField="NetAmount" HeaderText="Net Amount" SortExpression="NetAmount" />
                    <asp:BoundField DataField="TotalAmt" HeaderText="Total" SortExpression="TotalAmt" />
                    <asp:BoundField DataField="Transport" HeaderText="Transport" SortExpression="Transport" />
                    <asp:BoundField DataField="Tax" HeaderText="Tax" SortExpression="Tax" />
                    <asp:BoundField DataField="TaxType" HeaderText="Tax Type" SortExpression="TaxType" />
                    <asp:BoundField DataField="PaymentMode" HeaderText="Payment Mode" SortExpression="PaymentMode" />
                    <asp:BoundField DataField="BankName" HeaderText="Bank" SortExpression="BankName" HtmlEncode="false" />
                    <asp:BoundField DataField="BankBranchName" HeaderText="Bank Branch" SortExpression="BankBranchName" HtmlEncode="false" />
                    <asp:BoundField DataField="ChequeNo" HeaderText="Cheque No" SortExpression="ChequeNo" HtmlEncode="false" />
                    <asp:BoundField DataField="ChequeDate" HeaderText="Cheque Date" SortExpression="ChequeDate" />
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:ImageButton ID="btnEdit" runat="server" AlternateText="Edit" OnClick="btnEdit_Click" />
                            <asp:ImageButton ID="btnDelete" runat="server" AlternateText="Delete" OnClick="btnDelete_Click" />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel7" runat="server"><ContentTemplate>
            Go to page <asp:DropDownList ID="dpdGTP" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdGTP_SelectedIndexChanged"></asp:DropDownList>
            Rows per page <asp:DropDownList ID="dpdRC" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdRC_SelectedIndexChanged">
                <asp:ListItem>10</asp:ListItem>
                <asp:ListItem>20</asp:ListItem>
                <asp:ListItem>50</asp:ListItem>
            </asp:DropDownList>
        </ContentTemplate></asp:UpdatePanel>
    </asp:Panel>
    <asp:Panel ID="Panel1" runat="server">
        <asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate>
            <asp:Label ID="lblRecord" runat="server"></asp:Label>
            <asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" />
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel33" runat="server"><ContentTemplate>
            <asp:Label ID="lblError" runat="server"></asp:Label>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
            Challan No <asp:Label ID="lblInwardsNo" runat="server"></asp:Label>
            <asp:Label ID="Label2" runat="server" Text="To Branch"></asp:Label>
            <asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate>
                <asp:DropDownList ID="dpdToBranch" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdToBranch_SelectedIndexChanged"></asp:DropDownList>
            </ContentTemplate></asp:UpdatePanel>
            <asp:Label ID="Label1" runat="server" Text="Date"></asp:Label>
            <asp:UpdatePanel ID="UpdatePanel22" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtInwardDate" runat="server"></asp:TextBox>
                <cc1:CalendarExtender ID="txtInwardDate_CalendarExtender" runat="server" TargetControlID="txtInwardDate" Format="dd/MM/yyyy"></cc1:CalendarExtender>
            </ContentTemplate></asp:UpdatePanel>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel13" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel14" runat="server"><ContentTemplate>
            <asp:Label ID="Label4" runat="server" Text="Product"></asp:Label>
            <asp:UpdatePanel ID="UpdatePanel9" runat="server"><ContentTemplate>
                <asp:DropDownList ID="dpdProductName" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdProductName_SelectedIndexChanged"></asp:DropDownList>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel23" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtProductCode" runat="server" ReadOnly="true" OnTextChanged="txtProductCode_TextChanged"></asp:TextBox>
            </ContentTemplate></asp:UpdatePanel>
            <asp:Label ID="Label3" runat="server" Text="Quantity"></asp:Label>
            <asp:UpdatePanel ID="UpdatePanel10" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtQuantity" runat="server" AutoPostBack="true" OnTextChanged="txtQuantity_TextChanged"></asp:TextBox>
            </ContentTemplate></asp:UpdatePanel>
            <asp:Label ID="Label5" runat="server" Text="Rate"></asp:Label>
            <asp:UpdatePanel ID="UpdatePanel24" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtRate" runat="server" AutoPostBack="true" OnTextChanged="txtRate_TextChanged"></asp:TextBox>
            </ContentTemplate></asp:UpdatePanel>
            Discount %
            <asp:UpdatePanel ID="UpdatePanel11" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtDiscount" runat="server" AutoPostBack="true" OnTextChanged="txtDiscount_TextChanged"></asp:TextBox>
            </ContentTemplate></asp:UpdatePanel>
            Amount
            <asp:UpdatePanel ID="UpdatePanel25" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtAmount" runat="server" OnTextChanged="txtAmount_TextChanged"></asp:TextBox>
            </ContentTemplate></asp:UpdatePanel>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel6" runat="server"><ContentTemplate>
            <asp:UpdatePanel ID="UpdatePanel30" runat="server"><ContentTemplate>
                <asp:Button ID="btnAddition" runat="server" Text="Add" OnClick="btnAddition_Click" />
            </ContentTemplate></asp:UpdatePanel>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel12" runat="server"><ContentTemplate>
            <asp:Label ID="lblITId" runat="server" style="display:none"></asp:Label>
            <asp:Label ID="lblEditId" runat="server" style="display:none"></asp:Label>
            <asp:Label ID="lblBranchId" runat="server" style="display:none"></asp:Label>
        </ContentTemplate></asp:UpdatePanel>
        <asp:Panel ID="Panel3" runat="server">
            <asp:UpdatePanel ID="UpdatePanel28" runat="server"><ContentTemplate>
                <asp:GridView ID="GvTansaction" runat="server" AutoGenerateColumns="false"
                    OnPageIndexChanging="GvTansaction_PageIndexChanging" OnSorting="GvTansaction_Sorting" OnSelectedIndexChanged="GvTansaction_SelectedIndexChanged">
                    <Columns>
                        <asp:BoundField DataField="ITId" HeaderText="Line" />
                        <asp:BoundField DataField="InwardsId" HeaderText="Challan No" />
                        <asp:BoundField DataField="ProductDescription" HeaderText="Product" HtmlEncode="false" />
                        <asp:BoundField DataField="ProductCode" HeaderText="Code" HtmlEncode="false" />
                        <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
                        <asp:BoundField DataField="Rate" HeaderText="Rate" />
                        <asp:BoundField DataField="Discount" HeaderText="Discount %" />
                        <asp:BoundField DataField="Amount" HeaderText="Amount" />
                        <asp:TemplateField>
                            <ItemTemplate>
                                <asp:ImageButton ID="btnDelete2" runat="server" AlternateText="Delete" OnClick="btnDelete2_Click" />
                            </ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
            </ContentTemplate></asp:UpdatePanel>
        </asp:Panel>
        <asp:UpdatePanel ID="UpdatePanel29" runat="server"><ContentTemplate>
            Total
            <asp:UpdatePanel ID="UpdatePanel16" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtTotAmt" runat="server"></asp:TextBox>
            </ContentTemplate></asp:UpdatePanel>
            Transport
            <asp:UpdatePanel ID="UpdatePanel18" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtTransport" runat="server" AutoPostBack="true" OnTextChanged="txtTransport_TextChanged"></asp:TextBox>
            </ContentTemplate></asp:UpdatePanel>
            Tax
            <asp:UpdatePanel ID="UpdatePanel20" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtTax" runat="server" AutoPostBack="true" OnTextChanged="txtTax_TextChanged"></asp:TextBox>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel32" runat="server"><ContentTemplate>
                <asp:DropDownList ID="dpdTax" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdTax_SelectedIndexChanged">
                    <asp:ListItem>Amount</asp:ListItem>
                    <asp:ListItem>Percentage</asp:ListItem>
                </asp:DropDownList>
                <asp:Label ID="lblRuppes" runat="server" Text="Rs."></asp:Label>
                <asp:Label ID="lblTaxAmount" runat="server"></asp:Label>
            </ContentTemplate></asp:UpdatePanel>
            Net Amount
            <asp:UpdatePanel ID="UpdatePanel27" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtNetAmount" runat="server" OnTextChanged="txtNetAmount_TextChanged"></asp:TextBox>
            </ContentTemplate></asp:UpdatePanel>
            Payment Mode
            <asp:UpdatePanel ID="UpdatePanel15" runat="server"><ContentTemplate>
                <asp:DropDownList ID="dpdPaymentMode" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdPaymentMode_SelectedIndexChanged">
                    <asp:ListItem>Cash</asp:ListItem>
                    <asp:ListItem>Cheque</asp:ListItem>
                </asp:DropDownList>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel19" runat="server"><ContentTemplate>
                <asp:Panel ID="PanelCheque" runat="server">
                    Bank
                    <asp:UpdatePanel ID="UpdatePanel17" runat="server"><ContentTemplate>
                        <asp:TextBox ID="txtBankName" runat="server"></asp:TextBox>
                    </ContentTemplate></asp:UpdatePanel>
                    Bank Branch
                    <asp:UpdatePanel ID="UpdatePanel26" runat="server"><ContentTemplate>
                        <asp:TextBox ID="txtBranchName" runat="server"></asp:TextBox>
                    </ContentTemplate></asp:UpdatePanel>
                    Cheque No
                    <asp:UpdatePanel ID="UpdatePanel35" runat="server"><ContentTemplate>
                        <asp:TextBox ID="txtChequeNo" runat="server"></asp:TextBox>
                    </ContentTemplate></asp:UpdatePanel>
                    Cheque Date
                    <asp:UpdatePanel ID="UpdatePanel36" runat="server"><ContentTemplate>
                        <asp:TextBox ID="txtChequeDate" runat="server"></asp:TextBox>
                        <cc1:CalendarExtender ID="CalChequeDate" runat="server" TargetControlID="txtChequeDate" Format="dd/MM/yyyy"></cc1:CalendarExtender>
                    </ContentTemplate></asp:UpdatePanel>
                </asp:Panel>
            </ContentTemplate></asp:UpdatePanel>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
            <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
            <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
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
