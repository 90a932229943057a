<%@ Page Title="Quotations" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" CodeBehind="QuotationMaster.aspx.cs" Inherits="LorvaFen.QuotationMaster" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc1:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" EnablePartialRendering="false"></cc1:ToolkitScriptManager>
    <asp:Panel ID="Panel2" runat="server">
        <asp:UpdatePanel ID="UpdatePanel31" runat="server"><ContentTemplate>
            <asp:Label ID="lblError1" runat="server"></asp:Label>
        </ContentTemplate></asp:UpdatePanel>
        Quotation Id
        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
        <asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate>
            <asp:TextBox ID="txtquotationIdSrch" runat="server"></asp:TextBox>
            <cc1:TextBoxWatermarkExtender ID="txtBillNoSearch_TextBoxWatermarkExtender" runat="server" TargetControlID="txtquotationIdSrch" WatermarkText="Quotation Id"></cc1:TextBoxWatermarkExtender>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel5we" runat="server"><ContentTemplate>
            <asp:LinkButton ID="lbAddRec" runat="server" OnClick="lbAddRec_Click">Add Record</asp:LinkButton>
        </ContentTemplate></asp:UpdatePanel>
        <asp:HiddenField ID="HiddenField1" runat="server" OnValueChanged="HiddenField1_ValueChanged" />
        <cc1:ModalPopupExtender ID="ModalPopupExtender2" runat="server" TargetControlID="HiddenField1" PopupControlID="Panel1"></cc1:ModalPopupExtender>
        <asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
            <asp:GridView ID="GvMaster" runat="server" AutoGenerateColumns="False" AllowPaging="True" AllowSorting="True"
                OnPageIndexChanging="GvMaster_PageIndexChanging" OnSorting="GvMaster_Sorting">
                <Columns>
                    <asp:BoundField DataField="QuotationId" HeaderText="Quotation Id" SortExpression="QuotationId" />
                    <asp:BoundField DataField="Date" HeaderText="Date" SortExpression="Date" />
                    <asp:BoundField DataField="Customer" HeaderText="Customer" SortExpression="Customer" />
                    <asp:BoundField DataField="BillNo" HeaderText="Bill No" SortExpression="BillNo" />
                    <asp:BoundField DataField="NetAmount" HeaderText="Net Amount" SortExpression="NetAmount" />
                    <asp:BoundField DataField="Narration" HeaderText="Narration" SortExpression="Narration" />
                    <asp:BoundField DataField="TotAmt" HeaderText="Total Amount" SortExpression="TotAmt" />
                    <asp:BoundField DataField="InwardDate" HeaderText="Inward Date" SortExpression="InwardDate" />
                    <asp:BoundField DataField="DueDate" HeaderText="Due Date" SortExpression="DueDate" />
                    <asp:BoundField DataField="TotQuantity" HeaderText="Total Quantity" SortExpression="TotQuantity" />
                    <asp:BoundField DataField="Disc" HeaderText="Disc" SortExpression="Disc" />
                    <asp:BoundField DataField="DiscAmount" HeaderText="Disc Amount" SortExpression="DiscAmount" />
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:ImageButton ID="btnEdit" runat="server" AlternateText="Edit" OnClick="btnEdit_Click" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:ImageButton ID="btnDelete" runat="server" AlternateText="Delete" OnClick="btnDelete_Click" />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel7" runat="server"><ContentTemplate>
            Go to page
            <asp:DropDownList ID="dpdGTP" runat="server" AutoPostBack="True" OnSelectedIndexChanged="dpdGTP_SelectedIndexChanged"></asp:DropDownList>
            Records per page
            <asp:DropDownList ID="dpdRC" runat="server" AutoPostBack="True" OnSelectedIndexChanged="dpdRC_SelectedIndexChanged">
                <asp:ListItem>5</asp:ListItem>
                <asp:ListItem Selected="True">10</asp:ListItem>
                <asp:ListItem>15</asp:ListItem>
                <asp:ListItem>20</asp:ListItem>
                <asp:ListItem>25</asp:ListItem>
                <asp:ListItem>30</asp:ListItem>
                <asp:ListItem>35</asp:ListItem>
                <asp:ListItem>40</asp:ListItem>
                <asp:ListItem>45</asp:ListItem>
                <asp:ListItem>50</asp:ListItem>
            </asp:DropDownList>
        </ContentTemplate></asp:UpdatePanel>
    </asp:Panel>
    <asp:UpdatePanel ID="UpdatePanel4dsds" runat="server"><ContentTemplate>
    <asp:Panel ID="Panel1" runat="server">
        <asp:Label ID="lblRecord" runat="server"></asp:Label>
        <asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" />
        <asp:UpdatePanel ID="UpdatePanel33" runat="server"><ContentTemplate>
            <asp:Label ID="lblError" runat="server"></asp:Label>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
            Quotation Id <asp:Label ID="lblquotationId" runat="server"></asp:Label>
            <asp:Label ID="Label4" runat="server" Text="Date"></asp:Label>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanelsdds4" runat="server"><ContentTemplate>
            <asp:TextBox ID="txtDate" runat="server" OnTextChanged="txtDate_TextChanged"></asp:TextBox>
            <cc1:CalendarExtender ID="txtDate_CalendarExtender" runat="server" TargetControlID="txtDate" Format="dd/MM/yyyy"></cc1:CalendarExtender>
            <asp:Label ID="Label2" runat="server" Text="Customer"></asp:Label>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate>
            <asp:TextBox ID="txtCustomerName" runat="server"></asp:TextBox>
            <asp:DropDownList ID="dpdCustID" runat="server" AutoPostBack="True" OnSelectedIndexChanged="dpdCustID_SelectedIndexChanged"></asp:DropDownList>
            <asp:Button ID="btnothercust" runat="server" Text="Other" OnClick="btnothercust_Click" />
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel22" runat="server"><ContentTemplate>
            Address <asp:TextBox ID="txtAddress" runat="server"></asp:TextBox>
            Inward Date <asp:TextBox ID="txtInwardDate" runat="server"></asp:TextBox>
            <cc1:CalendarExtender ID="txtInwardDate_CalendarExtender" runat="server" TargetControlID="txtInwardDate" Format="dd/MM/yyyy"></cc1:CalendarExtender>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel13" runat="server"><ContentTemplate>
            Bill No <asp:TextBox ID="txtBillNo" runat="server" OnTextChanged="txtBillNo_TextChanged"></asp:TextBox>
            <asp:TextBox ID="txtOtherCust" runat="server" Visible="false"></asp:TextBox>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel14" runat="server"><ContentTemplate>
            Reference <asp:DropDownList ID="dpdRefID" runat="server"></asp:DropDownList>
            Due Date <asp:TextBox ID="txtDueDate" runat="server"></asp:TextBox>
            <cc1:CalendarExtender ID="txtDueDate_CalendarExtender" runat="server" TargetControlID="txtDueDate" Format="dd/MM/yyyy"></cc1:CalendarExtender>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanelSalePerson" runat="server"><ContentTemplate>
            Sales Person <asp:DropDownList ID="dpdSalesPerson" runat="server"></asp:DropDownList>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel23" runat="server"><ContentTemplate>
            <asp:Panel ID="PanelProduct" runat="server">
                <asp:GridView ID="gvProducts" runat="server" AutoGenerateColumns="False"
                    OnRowDataBound="gvProducts_RowDataBound" OnSelectedIndexChanged="gvProducts_SelectedIndexChanged">
                    <Columns>
                        <asp:TemplateField HeaderText="Product Code">
                            <ItemTemplate>
                                <asp:TextBox ID="txtProductCode" runat="server" AutoPostBack="True" OnTextChanged="txtProductCode_TextChanged"></asp:TextBox>
                                <cc1:AutoCompleteExtender ID="txtProductCode_AutoCompleteExtender" runat="server" TargetControlID="txtProductCode" ServiceMethod="GetProductCode" MinimumPrefixLength="1"></cc1:AutoCompleteExtender>
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Product Name">
                            <ItemTemplate>
                                <asp:TextBox ID="txtProductName" runat="server"></asp:TextBox>
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Description">
                            <ItemTemplate>
                                <asp:TextBox ID="txtDescription" runat="server" AutoPostBack="True" OnTextChanged="txtDescription_TextChanged"></asp:TextBox>
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Quantity">
                            <ItemTemplate>
                                <asp:TextBox ID="txtQuantity" runat="server" AutoPostBack="True" OnTextChanged="txtQuantity_TextChanged"></asp:TextBox>
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Loose">
                            <ItemTemplate>
                                <asp:TextBox ID="txtLoose" runat="server" AutoPostBack="True" OnTextChanged="txtLoose_TextChanged"></asp:TextBox>
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Rate">
                            <ItemTemplate>
                                <asp:TextBox ID="txtRate" runat="server" AutoPostBack="True" OnTextChanged="txtRate_TextChanged"></asp:TextBox>
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Disc %">
                            <ItemTemplate>
                                <asp:TextBox ID="txtDiscountPer" runat="server" AutoPostBack="True" OnTextChanged="txtDiscountPer_TextChanged"></asp:TextBox>
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Amount">
                            <ItemTemplate>
                                <asp:TextBox ID="txtAmount" runat="server" AutoPostBack="True" OnTextChanged="txtAmount_TextChanged"></asp:TextBox>
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField>
                            <ItemTemplate>
                                <asp:ImageButton ID="ImgBtnDelete" runat="server" AlternateText="Remove" OnClick="ImgBtnDelete_Click" />
                                <asp:ImageButton ID="ImgBtnPlus" runat="server" AlternateText="Add" OnClick="ImgBtnPlus_Click" />
                            </ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
            </asp:Panel>
            <asp:Label ID="Label3" runat="server" Text="Total Quantity"></asp:Label>
            <asp:Label ID="Label6" runat="server" Text="Total Amount"></asp:Label>
            <asp:TextBox ID="txtTotQuantity" runat="server"></asp:TextBox>
            <asp:TextBox ID="txtTotalAmt" runat="server"></asp:TextBox>
            Disc <asp:TextBox ID="txtDisc" runat="server" OnTextChanged="txtDisc_TextChanged"></asp:TextBox>
            Disc Amount <asp:TextBox ID="txtDiscAmount" runat="server" AutoPostBack="True" OnTextChanged="txtDiscAmount_TextChanged"></asp:TextBox>
            Amount Received <asp:TextBox ID="txtAmtReceived" runat="server" AutoPostBack="True" OnTextChanged="txtAmtReceived_TextChanged"></asp:TextBox>
            Balance <asp:TextBox ID="txtBalanceAmt" runat="server"></asp:TextBox>
            Total Received <asp:TextBox ID="txttotalAmtRcvd" runat="server"></asp:TextBox>
            Narration <asp:TextBox ID="txtNarration" runat="server"></asp:TextBox>
            <asp:Label ID="Label5" runat="server" Text="Net Total"></asp:Label>
            <asp:TextBox ID="txtNetTotal" runat="server"></asp:TextBox>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel6" runat="server"><ContentTemplate>
            <asp:CheckBox ID="ChkPrint" runat="server" Text="Print" />
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel30" runat="server"><ContentTemplate>
            <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
            <asp:Button ID="btnCancel1" runat="server" Text="Cancel" OnClick="btnCancel1_Click" />
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel12" runat="server"><ContentTemplate>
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
