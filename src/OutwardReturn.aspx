<%@ Page Title="Sales Returns" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" Inherits="LorvaFen.OutwardReturn" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc1:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" EnablePartialRendering="false"></cc1:ToolkitScriptManager>
    <asp:Panel ID="Panel2" runat="server">
        <h2>Sales Returns</h2>
        <asp:UpdatePanel ID="UpdatePanel31" runat="server"><ContentTemplate>
            <asp:Label ID="lblError1" runat="server"></asp:Label>
        </ContentTemplate></asp:UpdatePanel>
        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
        <asp:UpdatePanel ID="UpdatePanel34" runat="server"><ContentTemplate>
            <asp:TextBox ID="txtOutWardIdSearch" runat="server"></asp:TextBox>
            <cc1:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender1" runat="server" TargetControlID="txtOutWardIdSearch" WatermarkText="Outward Id"></cc1:TextBoxWatermarkExtender>
        </ContentTemplate></asp:UpdatePanel>
        <asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
        <asp:UpdatePanel ID="UpdatePanel5we" runat="server"><ContentTemplate>
            <asp:LinkButton ID="lbAddRec" runat="server" OnClick="lbAddRec_Click">Add Record</asp:LinkButton>
            <asp:HiddenField ID="HiddenField1" runat="server" />
            <cc1:ModalPopupExtender ID="ModalPopupExtender2" runat="server" TargetControlID="HiddenField1" PopupControlID="Panel1"></cc1:ModalPopupExtender>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
            <asp:GridView ID="GvMaster" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="5"
                OnPageIndexChanging="GvMaster_PageIndexChanging" OnSorting="GvMaster_Sorting" OnSelectedIndexChanged="GvMaster_SelectedIndexChanged">
                <Columns>
                    <asp:BoundField DataField="OutWardReturnId" HeaderText="Return Id" SortExpression="OutWardReturnId" />
                    <asp:BoundField DataField="OutwardId" HeaderText="Outward Id" SortExpression="OutwardId" />
                    <asp:BoundField DataField="OutwardDate" HeaderText="Outward Date" SortExpression="OutwardDate" DataFormatString="{0:dd/MM/yyyy}" />
                    <asp:BoundField DataField="CustomerName" HeaderText="Customer" SortExpression="CustomerName" HtmlEncode="false" />
                    <asp:BoundField DataField="ReturnDate" HeaderText="Return Date" SortExpression="ReturnDate" DataFormatString="{0:dd/MM/yyyy}" />
                    <asp:BoundField DataField="NetAmount" HeaderText="Net Amount" SortExpression="NetAmount" />
                    <asp:BoundField DataField="Narration" HeaderText="Narration" SortExpression="Narration" HtmlEncode="false" />
                    <asp:BoundField DataField="TotAmt" HeaderText="Total Amount" SortExpression="TotAmt" />
                    <asp:BoundField DataField="TotQuantity" HeaderText="Total Quantity" SortExpression="TotQuantity" />
                    <asp:BoundField DataField="AmtRcvd" HeaderText="Amount Received" SortExpression="AmtRcvd" />
                    <asp:BoundField DataField="BalanceAmt" HeaderText="Balance" SortExpression="BalanceAmt" />
                    <asp:BoundField DataField="TotalAmtReceived" HeaderText="Total Received" SortExpression="TotalAmtReceived" />
                    <asp:BoundField DataField="DiscAmount" HeaderText="Discount" SortExpression="DiscAmount" />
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
            Rows per page <asp:DropDownList ID="dpdRC" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdRC_SelectedIndexChanged"></asp:DropDownList>
        </ContentTemplate></asp:UpdatePanel>
    </asp:Panel>
    <asp:UpdatePanel ID="UpdatePanel4dsds" runat="server"><ContentTemplate>
        <asp:Panel ID="Panel1" runat="server">
            <asp:Label ID="lblRecord" runat="server"></asp:Label>
            <asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" />
            <asp:UpdatePanel ID="UpdatePanel33" runat="server"><ContentTemplate>
                <asp:Label ID="lbl1" runat="server"></asp:Label>
                <asp:Label ID="lblError" runat="server"></asp:Label>
            </ContentTemplate></asp:UpdatePanel>
            <asp:Label ID="Label6" runat="server" Text="Payment Mode"></asp:Label>
            <asp:DropDownList ID="dpdPaymentMode" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdPaymentMode_SelectedIndexChanged"></asp:DropDownList>
            <asp:Label ID="lblcustname" runat="server" Text="Customer"></asp:Label>
            <asp:Label ID="Label2" runat="server"></asp:Label>
            <asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate>
                <asp:DropDownList ID="dpdCustomerID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdCustomerID_SelectedIndexChanged"></asp:DropDownList>
                <asp:Button ID="Button2" runat="server" Text="..." Visible="false" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:Label ID="lbladdress" runat="server" Text="Address"></asp:Label>
            <asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtAddress" runat="server"></asp:TextBox>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel11" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtOtherCust" runat="server" Visible="false"></asp:TextBox>
                <cc1:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender3" runat="server" TargetControlID="txtOtherCust" WatermarkText="Cash customer"></cc1:TextBoxWatermarkExtender>
                <asp:Button ID="btnHide" runat="server" Text="Hide" Visible="false" OnClick="btnHide_Click" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:Label ID="lblrefname" runat="server" Text="Reference"></asp:Label>
            <asp:Label ID="Label5" runat="server"></asp:Label>
            <asp:UpdatePanel ID="UpdatePanel10" runat="server"><ContentTemplate>
                <asp:DropDownList ID="dpdRefName" runat="server" OnSelectedIndexChanged="dpdRefName_SelectedIndexChanged"></asp:DropDownList>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
                Outward Id <asp:TextBox ID="txtOutWardId" runat="server" OnTextChanged="txtOutWardId_TextChanged"></asp:TextBox>
                <asp:Label ID="Label1" runat="server" Text="Outward Date"></asp:Label>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel22" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtOutWardDate" runat="server" OnTextChanged="txtOutWardDate_TextChanged"></asp:TextBox>
                <cc1:CalendarExtender ID="txtOutWardDate_CalendarExtender" runat="server" TargetControlID="txtOutWardDate" Format="dd/MM/yyyy"></cc1:CalendarExtender>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate>
                <asp:DropDownList ID="dpdCustomerName" runat="server" Visible="false" OnSelectedIndexChanged="dpdCustomerName_SelectedIndexChanged"></asp:DropDownList>
                <asp:Button ID="btnOther" runat="server" Text="Other Customer" OnClick="btnOther_Click" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel13" runat="server"><ContentTemplate>
                Return Date <asp:TextBox ID="txtReturnDate" runat="server"></asp:TextBox>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel9" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtOtherCust1" runat="server" Visible="false"></asp:TextBox>
                <cc1:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender2" runat="server" TargetControlID="txtOtherCust1" WatermarkText="Cash customer"></cc1:TextBoxWatermarkExtender>
                <asp:Button ID="btnHide1" runat="server" Text="Hide" Visible="false" />
                <asp:Label ID="lblsalesperson" runat="server" Text="Sales Person"></asp:Label>
                <asp:DropDownList ID="dpdSalesPersonOr" runat="server"></asp:DropDownList>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel23" runat="server"><ContentTemplate>
                <asp:Panel ID="PanelProduct" runat="server">
                    <asp:GridView ID="gvProducts" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvProducts_RowDataBound" OnSelectedIndexChanged="gvProducts_SelectedIndexChanged">
                        <Columns>
                            <asp:TemplateField HeaderText="Product Id"><ItemTemplate>
                                <asp:TextBox ID="txtProductID" runat="server"></asp:TextBox>
                            </ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="Product Code"><ItemTemplate>
                                <asp:TextBox ID="txtProductCode" runat="server" AutoPostBack="true" OnTextChanged="txtProductCode_TextChanged"></asp:TextBox>
                                <cc1:AutoCompleteExtender ID="txtProductCode_AutoCompleteExtender" runat="server" TargetControlID="txtProductCode" ServiceMethod="GetProductCode" MinimumPrefixLength="1"></cc1:AutoCompleteExtender>
                            </ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="Product Name"><ItemTemplate>
                                <asp:TextBox ID="txtProductName" runat="server" OnTextChanged="txtProductName_TextChanged"></asp:TextBox>
                            </ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="Description"><ItemTemplate>
                                <asp:TextBox ID="txtDescription" runat="server" OnTextChanged="txtDescription_TextChanged"></asp:TextBox>
                            </ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="Quantity"><ItemTemplate>
                                <asp:TextBox ID="txtQuantity" runat="server" AutoPostBack="true" OnTextChanged="txtQuantity_TextChanged"></asp:TextBox>
                            </ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="Loose"><ItemTemplate>
                                <asp:TextBox ID="txtLoose" runat="server" AutoPostBack="true" OnTextChanged="txtLoose_TextChanged"></asp:TextBox>
                            </ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="Rate"><ItemTemplate>
                                <asp:TextBox ID="txtRate" runat="server" AutoPostBack="true" OnTextChanged="txtRate_TextChanged"></asp:TextBox>
                            </ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="Disc %"><ItemTemplate>
                                <asp:TextBox ID="txtDiscountPer" runat="server" AutoPostBack="true" OnTextChanged="txtDiscountPer_TextChanged"></asp:TextBox>
                            </ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="Amount"><ItemTemplate>
                                <asp:TextBox ID="txtAmount" runat="server" AutoPostBack="true" OnTextChanged="txtAmount_TextChanged"></asp:TextBox>
                            </ItemTemplate></asp:TemplateField>
                            <asp:TemplateField><ItemTemplate>
                                <asp:ImageButton ID="ImgBtnPlus" runat="server" AlternateText="+" OnClick="ImgBtnPlus_Click" />
                                <asp:ImageButton ID="ImgBtnDelete" runat="server" AlternateText="x" OnClick="ImgBtnDelete_Click" />
                            </ItemTemplate></asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                </asp:Panel>
            </ContentTemplate></asp:UpdatePanel>
            <asp:Label ID="Label3" runat="server" Text="Totals"></asp:Label>
            Total Quantity <asp:TextBox ID="txtTotQuantity" runat="server"></asp:TextBox>
            Total Amount <asp:TextBox ID="txtTotalAmt" runat="server"></asp:TextBox>
            Discount Amount <asp:TextBox ID="txtDiscAmount" runat="server" AutoPostBack="true" OnTextChanged="txtDiscAmount_TextChanged"></asp:TextBox>
            Amount Received <asp:TextBox ID="txtAmtRcvd" runat="server" AutoPostBack="true" OnTextChanged="txtAmtRcvd_TextChanged"></asp:TextBox>
            Balance <asp:TextBox ID="txtBalanceAmt" runat="server"></asp:TextBox>
            Total Received <asp:TextBox ID="txtTotalAmtReceived" runat="server"></asp:TextBox>
            Narration <asp:TextBox ID="txtNarration" runat="server"></asp:TextBox>
            Net Total <asp:TextBox ID="txtNetTotal" runat="server"></asp:TextBox>
            <asp:UpdatePanel ID="UpdatePanel6" runat="server"><ContentTemplate>
                <asp:CheckBox ID="chkOtRDRtrn" runat="server" Text="Print" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel30" runat="server"><ContentTemplate>
                <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
                <asp:Button ID="btnCancel1" runat="server" Text="Cancel" OnClick="btnCancel1_Click" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel12" runat="server"><ContentTemplate>
                <asp:Label ID="lblOutWardReturnId" runat="server" style="display:none"></asp:Label>
                <asp:Label ID="lblITId" runat="server" style="display:none"></asp:Label>
                <asp:Label ID="lblEditId" runat="server" style="display:none"></asp:Label>
                <asp:Label ID="lblBranchId" runat="server" style="display:none"></asp:Label>
                <asp:Label ID="lblluser" runat="server" style="display:none"></asp:Label>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
                <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
            </ContentTemplate></asp:UpdatePanel>
        </asp:Panel>
    </ContentTemplate></asp:UpdatePanel>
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
