<%@ Page Title="Miscellaneous Expenses" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" CodeBehind="MiscelleneousExpances.aspx.cs" Inherits="LorvaFen.MiscelleneousExpances" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc1:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" EnablePartialRendering="false"></cc1:ToolkitScriptManager>
    <asp:HiddenField ID="btnHiddenDtl1" runat="server" />
    <cc1:ModalPopupExtender ID="ModalPopupExtender1" runat="server" TargetControlID="btnHiddenDtl1" PopupControlID="Panel1"></cc1:ModalPopupExtender>
    <asp:Panel ID="Panel2" runat="server">
        <h3>Miscellaneous Expenses</h3>
        <asp:Label ID="lblError1" runat="server"></asp:Label>
        <p>
            <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
            <asp:TextBox ID="txtExpanseDateSrch" runat="server"></asp:TextBox>
            <cc1:CalendarExtender ID="txtExpanseDateSrch_CalendarExtender" runat="server" TargetControlID="txtExpanseDateSrch" Format="dd-MMM-yyyy"></cc1:CalendarExtender>
            <cc1:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender1" runat="server" TargetControlID="txtExpanseDateSrch" WatermarkText="Expense Date"></cc1:TextBoxWatermarkExtender>
            <asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
        </p>
        <asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate>
            <asp:LinkButton ID="lbAddRec" runat="server" OnClick="lbAddRec_Click">Add Record</asp:LinkButton>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
            <asp:GridView ID="GV" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" DataKeyNames="ExpanceID"
                OnPageIndexChanging="GV_PageIndexChanging" OnSorting="GV_Sorting" OnSelectedIndexChanged="GV_SelectedIndexChanged">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:ImageButton ID="btnEdit" runat="server" AlternateText="Edit" OnClick="btnEdit_Click" />
                            <asp:ImageButton ID="btnDelete" runat="server" AlternateText="Delete" OnClick="btnDelete_Click" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="Date" HeaderText="Date" SortExpression="Date" />
                    <asp:BoundField DataField="Description" HeaderText="Description" SortExpression="Description" HtmlEncode="false" />
                    <asp:BoundField DataField="Amount" HeaderText="Amount" SortExpression="Amount" />
                    <asp:BoundField DataField="PaymentMode" HeaderText="Payment Mode" SortExpression="PaymentMode" />
                    <asp:BoundField DataField="BankName" HeaderText="Bank" SortExpression="BankName" HtmlEncode="false" />
                    <asp:BoundField DataField="BranchName" HeaderText="Bank Branch" SortExpression="BranchName" HtmlEncode="false" />
                    <asp:BoundField DataField="ChequeNo" HeaderText="Cheque No" SortExpression="ChequeNo" HtmlEncode="false" />
                    <asp:BoundField DataField="ChequeDate" HeaderText="Cheque Date" SortExpression="ChequeDate" />
                    <asp:BoundField DataField="ChequeAmount" HeaderText="Cheque Amount" SortExpression="ChequeAmount" />
                </Columns>
            </asp:GridView>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel7" runat="server"><ContentTemplate>
            Go to page <asp:DropDownList ID="dpdGTP" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdGTP_SelectedIndexChanged"></asp:DropDownList>
            Records per page <asp:DropDownList ID="dpdRC" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdRC_SelectedIndexChanged"></asp:DropDownList>
        </ContentTemplate></asp:UpdatePanel>
    </asp:Panel>
    <asp:Panel ID="Panel1" runat="server">
        <asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate>
            <asp:UpdatePanel ID="UpdatePanel6" runat="server"><ContentTemplate>
                <asp:Label ID="lblError" runat="server"></asp:Label>
                <asp:ValidationSummary ID="VS1" runat="server" />
            </ContentTemplate></asp:UpdatePanel>
            <h4><asp:Label ID="lblRecord" runat="server" Text="Add Record"></asp:Label></h4>
            <asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" />
            <asp:Label ID="lblMsg" runat="server"></asp:Label>
            Date
            <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtDate" runat="server"></asp:TextBox>
                <cc1:CalendarExtender ID="txtDate_CalendarExtender" runat="server" TargetControlID="txtDate" Format="dd-MMM-yyyy"></cc1:CalendarExtender>
            </ContentTemplate></asp:UpdatePanel>
            Payment Mode
            <asp:UpdatePanel ID="UpdatePanel9" runat="server"><ContentTemplate>
                <asp:DropDownList ID="dpdPaymentMode" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdPaymentMode_SelectedIndexChanged">
                    <asp:ListItem>Select</asp:ListItem>
                    <asp:ListItem>Cash</asp:ListItem>
                    <asp:ListItem>Cheque</asp:ListItem>
                </asp:DropDownList>
            </ContentTemplate></asp:UpdatePanel>
            <asp:Label ID="Label2" runat="server" Text="Description"></asp:Label>
            <asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtDescription" runat="server"></asp:TextBox>
            </ContentTemplate></asp:UpdatePanel>
            Bank Name
            <asp:UpdatePanel ID="UpdatePanel11" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtBankName" runat="server" Enabled="false"></asp:TextBox>
            </ContentTemplate></asp:UpdatePanel>
            Amount
            <asp:UpdatePanel ID="UpdatePanel10" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtAmount" runat="server"></asp:TextBox>
            </ContentTemplate></asp:UpdatePanel>
            Bank Branch
            <asp:UpdatePanel ID="UpdatePanel23" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtBranchName" runat="server" Enabled="false"></asp:TextBox>
            </ContentTemplate></asp:UpdatePanel>
            Cheque No
            <asp:UpdatePanel ID="UpdatePanel22" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtChequeNo" runat="server" Enabled="false"></asp:TextBox>
            </ContentTemplate></asp:UpdatePanel>
            Cheque Date
            <asp:UpdatePanel ID="UpdatePanelClose" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtChequeDate" runat="server" Enabled="false"></asp:TextBox>
                <cc1:CalendarExtender ID="txtChequeDate_CalendarExtender" runat="server" TargetControlID="txtChequeDate" Format="dd-MMM-yyyy"></cc1:CalendarExtender>
            </ContentTemplate></asp:UpdatePanel>
            Cheque Amount
            <asp:UpdatePanel ID="UpdatePanel12" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtChequeAmount" runat="server" Enabled="false"></asp:TextBox>
            </ContentTemplate></asp:UpdatePanel>
            <asp:Label ID="lblExpanceID" runat="server" style="display:none"></asp:Label>
            <asp:Label ID="lblSupplierNameOld" runat="server" style="display:none"></asp:Label>
            <asp:Label ID="lblBranchId" runat="server" style="display:none"></asp:Label>
            <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
                <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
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
